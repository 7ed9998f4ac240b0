// Plain stand-in for the third-party colour palette, built on System.Drawing; members the view
// calls only.
using System.Drawing;

namespace NationalInstruments.AST
{
    public static class NIColors
    {
        public static readonly Color NIBlue = Color.FromArgb(0, 99, 166);

        public static readonly Color Beer30_10 = Color.FromArgb(255, 250, 221);
    }
}
