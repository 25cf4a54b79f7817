/*
 * Stands in for the NuGet package ObjectListView (BrightIdeasSoftware; not served here). Only the
 * base class that TalneZo.MyImageRenderer derives from: ImageRenderer with its parameterless
 * constructor. Nothing in TalneZo creates an ObjectListView, so the renderer draws nothing.
 */
namespace BrightIdeasSoftware
{
    public class ImageRenderer
    {
        public ImageRenderer()
        {
        }
    }
}
