namespace SeldeTo.GED.Autofac
{
    /// <summary>
    /// The limits the image processing service is initialised with (see the constructor for the
    /// defaults).
    /// </summary>
    public partial class GEDModule
    {
        public int DpiMax { get; set; }

        public float JpegCompressionQuality { get; set; }

        public long MaxFileSize { get; set; }

        public int MaxWidth { get; set; }

        public int MaxHeight { get; set; }

        public string OutputFolderPath { get; set; }
    }
}
