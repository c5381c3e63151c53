using System.Drawing;
using Singletons;

namespace Neat
{
    /// <summary>
    /// The pictures the main window shows in its cover boxes: Header while a cover loads, Footer
    /// when there is none, Play while artwork is written, Pause for a selection of several.
    /// </summary>
    public static class NeatIcons
    {
        public static Image Header() { return ImageResources.loading; }
        public static Image Footer() { return ImageResources.noArt; }
        public static Image Play() { return ImageResources.pleasewait; }
        public static Image Pause() { return ImageResources.multipleArt; }
        public static Image Next() { return ImageResources.arrow; }
        public static Image Previous() { return ImageResources.arrow1; }
        public static Image Shuffle() { return ImageResources.process_working; }
        public static Image Repeat() { return ImageResources.inprogress; }
        public static Image Volume() { return ImageResources.play; }
        public static Image Mute() { return ImageResources.stop; }
    }
}
