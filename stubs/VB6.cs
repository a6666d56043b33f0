// Stand-in for Microsoft.VisualBasic.Compatibility, the .NET Framework's VB6 compatibility library,
// which neither Mono nor NuGet has: only the members that Form1 calls.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Microsoft.VisualBasic.Compatibility.VB6
{
    public class LabelArray : Component, ISupportInitialize
    {
        private readonly Dictionary<short, Label> labels = new Dictionary<short, Label>();

        public LabelArray(IContainer Container)
        {
            Container.Add(this);
        }

        public void SetIndex(Label o, short Index)
        {
            labels[Index] = o;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public static class Support
    {
        public static string Format(object Expression, string Style = "")
        {
            return Strings.Format(Expression, Style);
        }
    }
}
