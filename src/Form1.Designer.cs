using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
namespace ClassePDFplus
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    internal class Form1 : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        public System.Windows.Forms.ToolTip ToolTip1;
        private System.Windows.Forms.Button _Command1;
        private static System.Collections.ArrayList __ENCList = new System.Collections.ArrayList();

        #region "Metodo originale"

        [STAThread()]
        public static void Main()
        {
            global::System.Windows.Forms.Application.Run(My.MyProject.Forms.Form1);
        }

        #endregion


        [global::System.Diagnostics.DebuggerNonUserCode()]
        public Form1() : base()
        {
            __ENCList.Add(new global::System.WeakReference(this));
            this.InitializeComponent();
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool Disposing)
        {
            if (Disposing) {
                if (components is object) {
                    components.Dispose();
                }
            }
            base.Dispose(Disposing);
        }

        //NOTA: il seguente punto è richiesto da Progettazione Windows Form
        // Può essere modificato in Progettazione Windows Form  
        // Non modificarlo nell'editor del codice.
        // Progettazione Windows Form usa un proprio codice composto svuotato alla dichiarazione del metodo.
        public virtual System.Windows.Forms.CheckBox chkASCII85 { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

        public virtual System.Windows.Forms.Button Command1
        {
            get
            {
                return _Command1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_Command1 is object)
                {
                    _Command1.Click -= Command1_Click;
                }

                _Command1 = value;
                if (_Command1 is object)
                {
                    _Command1.Click += Command1_Click;
                }
            }
        }

        public virtual System.Windows.Forms.Label _Label1_1 { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

        public virtual System.Windows.Forms.Label lblEnd { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

        public virtual Microsoft.VisualBasic.Compatibility.VB6.LabelArray Label1 { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

        // NOTA: la procedura che segue è richiesta da Progettazione Windows Form
        // Può essere modificata in Progettazione Windows Form.  
        // Non modificarla nell'editor del codice.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            var resources = new System.Resources.ResourceManager(typeof(Form1));
            this.components = new System.ComponentModel.Container();
            this.ToolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.chkASCII85 = new System.Windows.Forms.CheckBox();
            this.Command1 = new System.Windows.Forms.Button();
            this._Label1_1 = new System.Windows.Forms.Label();
            this.lblEnd = new System.Windows.Forms.Label();
            this.Label1 = new Microsoft.VisualBasic.Compatibility.VB6.LabelArray(this.components);
            this.SuspendLayout();
            this.ToolTip1.Active = true;
            ((System.ComponentModel.ISupportInitialize)this.Label1).BeginInit();
            this.Text = "Form1";
            this.ClientSize = new System.Drawing.Size(482, 200);
            this.Location = new System.Drawing.Point(4, 23);
            this.StartPosition = System.Windows.Forms.FormStartPosition.WindowsDefaultLocation;
            this.Font = new System.Drawing.Font("Arial", 8.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.ControlBox = true;
            this.Enabled = true;
            this.KeyPreview = false;
            this.MaximizeBox = true;
            this.MinimizeBox = true;
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ShowInTaskbar = true;
            this.HelpButton = false;
            this.WindowState = System.Windows.Forms.FormWindowState.Normal;
            this.Name = "Form1";
            this.chkASCII85.Text = "Usa codifica ASCCI85";
            this.chkASCII85.Size = new System.Drawing.Size(177, 17);
            this.chkASCII85.Location = new System.Drawing.Point(8, 8);
            this.chkASCII85.TabIndex = 1;
            this.chkASCII85.Font = new System.Drawing.Font("Arial", 8.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            this.chkASCII85.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.chkASCII85.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.chkASCII85.BackColor = System.Drawing.SystemColors.Control;
            this.chkASCII85.CausesValidation = true;
            this.chkASCII85.Enabled = true;
            this.chkASCII85.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkASCII85.Cursor = System.Windows.Forms.Cursors.Default;
            this.chkASCII85.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.chkASCII85.Appearance = System.Windows.Forms.Appearance.Normal;
            this.chkASCII85.TabStop = true;
            this.chkASCII85.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.chkASCII85.Visible = true;
            this.chkASCII85.Name = "chkASCII85";
            this.Command1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Command1.Text = "Press to start";
            this.Command1.Font = new System.Drawing.Font("Arial", 24.0f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
            this.Command1.Size = new System.Drawing.Size(281, 177);
            this.Command1.Location = new System.Drawing.Point(192, 8);
            this.Command1.TabIndex = 0;
            this.Command1.BackColor = System.Drawing.SystemColors.Control;
            this.Command1.CausesValidation = true;
            this.Command1.Enabled = true;
            this.Command1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Command1.Cursor = System.Windows.Forms.Cursors.Default;
            this.Command1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Command1.TabStop = true;
            this.Command1.Name = "Command1";
            this._Label1_1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this._Label1_1.Text = "Elapsed time:";
            this._Label1_1.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
            this._Label1_1.Size = new System.Drawing.Size(121, 17);
            this._Label1_1.Location = new System.Drawing.Point(8, 168);
            this._Label1_1.TabIndex = 3;
            this._Label1_1.BackColor = System.Drawing.SystemColors.Control;
            this._Label1_1.Enabled = true;
            this._Label1_1.ForeColor = System.Drawing.SystemColors.ControlText;
            this._Label1_1.Cursor = System.Windows.Forms.Cursors.Default;
            this._Label1_1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._Label1_1.UseMnemonic = true;
            this._Label1_1.Visible = true;
            this._Label1_1.AutoSize = false;
            this._Label1_1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._Label1_1.Name = "_Label1_1";
            this.lblEnd.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
            this.lblEnd.Size = new System.Drawing.Size(49, 17);
            this.lblEnd.Location = new System.Drawing.Point(136, 168);
            this.lblEnd.TabIndex = 2;
            this.lblEnd.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.lblEnd.BackColor = System.Drawing.SystemColors.Control;
            this.lblEnd.Enabled = true;
            this.lblEnd.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblEnd.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblEnd.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblEnd.UseMnemonic = true;
            this.lblEnd.Visible = true;
            this.lblEnd.AutoSize = false;
            this.lblEnd.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblEnd.Name = "lblEnd";
            this.Controls.Add(this.chkASCII85);
            this.Controls.Add(this.Command1);
            this.Controls.Add(this._Label1_1);
            this.Controls.Add(this.lblEnd);
            this.Label1.SetIndex(this._Label1_1, 1);
            ((System.ComponentModel.ISupportInitialize)this.Label1).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region "METHODS"

        private void Command1_Click(object eventSender, System.EventArgs eventArgs)
        {
            clsPDFCreator PDFCreator;
            try
            {
                this.Command1.Enabled = false;
                double fStart = Microsoft.VisualBasic.DateAndTime.Timer;
                this.lblEnd.Text = "";
                PDFCreator = new clsPDFCreator();

                string sTempDOC = My.MyProject.Application.Info.DirectoryPath + @"\Demo.pdf";

                PDFCreator.Title = "Demo Report";

                // Impostazione dello stile del Documento
                PDFCreator.ScaleMode = clsPDFCreator.pdfScaleMode.pdfCentimeter;
                PDFCreator.PaperSize = clsPDFCreator.pdfPaperSize.pdfA4;
                PDFCreator.Margin = 0f;
                PDFCreator.Orientation = clsPDFCreator.pdfPageOrientation.pdfPortrait;
                PDFCreator.EncodeASCII85 = this.chkASCII85.CheckState == CheckState.Checked;

                // Creazione del PDF su Disco
                PDFCreator.InitPDFFile(sTempDOC);

                // Definzione dei Font da usare nel documento
                PDFCreator.LoadFont("Fnt1", "Times New Roman", clsPDFCreator.pdfFontStyle.pdfNormal);
                PDFCreator.LoadFont("Fnt2", "Arial", clsPDFCreator.pdfFontStyle.pdfItalic);
                PDFCreator.LoadFont("Fnt3", "Courier New", clsPDFCreator.pdfFontStyle.pdfNormal);
                PDFCreator.LoadFontStandard("Fnt4", "Courier New", clsPDFCreator.pdfFontStyle.pdfBoldItalic);

                // Prima Pagina-------------------------------------------------------
                PDFCreator.BeginPage();


                // Linee dell'intestazione
                PDFCreator.DrawText(19f, 1.5f, "Quatanix1  in Page 1 ", "Fnt1", 12f, clsPDFCreator.pdfTextAlign.pdfAlignRight, 0f);
                PDFCreator.DrawText(19f, 2f, "Quatanix2  in Page 1 ", "Fnt1", 12f, clsPDFCreator.pdfTextAlign.pdfAlignRight, 0f);
                PDFCreator.DrawText(19f, 2.5f, "Quatanix3  in Page 1 ", "Fnt1", 12f, clsPDFCreator.pdfTextAlign.pdfAlignRight, 0f);
                PDFCreator.EndPage();
                // Seconda Pagina-------------------------------------------------------
                PDFCreator.BeginPage();

                // Linee dell'intestazione
                PDFCreator.DrawText(19f, 1.5f, "Quatanix1  in Page 2 ", "Fnt1", 12f, clsPDFCreator.pdfTextAlign.pdfAlignRight, 0f);
                PDFCreator.DrawText(19f, 2f, "Quatanix2  in Page 2 ", "Fnt1", 12f, clsPDFCreator.pdfTextAlign.pdfAlignRight, 0f);
                PDFCreator.DrawText(19f, 2.5f, "Quatanix3  in Page 2 ", "Fnt1", 12f, clsPDFCreator.pdfTextAlign.pdfAlignRight, 0f);
                PDFCreator.EndPage();

                // Definizione del numero di pagine
                PDFCreator.StartObject("Footers", clsPDFCreator.pdfObjectType.pdfAllPages);

                PDFCreator.DrawText(20f, 1.5f, "di " + PDFCreator.Pages, "Fnt1", 12f, clsPDFCreator.pdfTextAlign.pdfAlignRight, 0f);

                PDFCreator.EndObject();

                // Chisura del documento 
                PDFCreator.ClosePDFFile();
                PDFCreator = null;
                fStart = Microsoft.VisualBasic.DateAndTime.Timer - fStart;
                this.lblEnd.Text = Microsoft.VisualBasic.Compatibility.VB6.Support.Format(fStart, "0.00");

                this.Command1.Enabled = true;
                Microsoft.VisualBasic.Interaction.Shell("rundll32.exe url.dll,FileProtocolHandler " + sTempDOC, Microsoft.VisualBasic.AppWinStyle.MaximizedFocus, false, -1);
            }
            finally
            {
                this.Command1.Enabled = true;
            }
        }

        #endregion


    }
}
