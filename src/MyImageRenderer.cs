/*
 * Derives from ObjectListView's ImageRenderer; the constructor only invokes the base constructor.
 */
using System.Drawing.Drawing2D;
using BrightIdeasSoftware;

namespace TalneZo
{
    class MyImageRenderer : ImageRenderer
    {
        public MyImageRenderer() : base()
        {
        }
    }
}
