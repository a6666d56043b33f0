// The My namespace that the VB compiler generates, holding only what Form1 calls.
using Microsoft.VisualBasic.ApplicationServices;

namespace ClassePDFplus.My
{
    internal static class MyProject
    {
        internal static ApplicationBase Application { get; } = new ApplicationBase();

        internal static MyForms Forms { get; } = new MyForms();

        internal sealed class MyForms
        {
            private Form1 m_Form1;

            // L'istanza predefinita: creata al primo uso, ricreata dopo la chiusura
            public Form1 Form1
            {
                get
                {
                    if (m_Form1 == null || m_Form1.IsDisposed)
                    {
                        m_Form1 = new Form1();
                    }

                    return m_Form1;
                }
            }
        }
    }
}
