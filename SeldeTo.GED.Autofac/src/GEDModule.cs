/*
 * Registers image processing services with Autofac as singletons. The constructor sets limits that
 * BuildImageProcessingService passes to the shared cross-platform image processor when it is first
 * resolved.
 */
using Autofac;
using SeldeTo.GED.Abstractions;
using SeldeTo.GED.Services;
using NormeZo.CrossDevice;
using PCLStorage;

namespace SeldeTo.GED.Autofac
{
    public partial class GEDModule : Module
    {
        public GEDModule()
        {
            this.DpiMax = 200;
            this.JpegCompressionQuality = 0.9f;
            // 1000 * 1000 gives 1,000,000, not 1,048,576.
            this.MaxFileSize = 1000 * 1000;
            // Width and height share the same GL texture size cap, so the limit is square.
            this.MaxWidth = CrossDeviceService.DisplayInfo.GLMaxTextureSize;
            this.MaxHeight = CrossDeviceService.DisplayInfo.GLMaxTextureSize;
            this.OutputFolderPath = FileSystem.Current.LocalStorage.Path;
        }

        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            builder.RegisterType<UploadImageProcessingService>().As<IUploadImageProcessingService>().SingleInstance();
            // The lambda defers Init until the first resolve, and SingleInstance makes it run once
            // per container.
            builder.Register(c => BuildImageProcessingService()).As<IImageProcessingService>().SingleInstance();
        }

        IImageProcessingService BuildImageProcessingService()
        {
            IImageProcessingService imageProcessingService = CrossImageProcessingService.Current;

            imageProcessingService.Init(DpiMax, JpegCompressionQuality, MaxFileSize, MaxWidth, MaxHeight, OutputFolderPath);
            return imageProcessingService;
        }
    }
}
