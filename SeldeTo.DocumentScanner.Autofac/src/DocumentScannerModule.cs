/*
 * Registers document processing services with Autofac as single instances, so each container hands
 * out one shared object per interface.
 */
namespace SeldeTo.DocumentScanner.Autofac
{
    using Xamarin.Forms;

    using global::Autofac;

    using Services.Processing;

    /// <summary>
    /// Document scanner module.
    /// </summary>
    public class DocumentScannerModule : Module
    {
        /// <summary>
        /// Initializes the library.
        /// </summary>
        protected override void Load(ContainerBuilder builder)
        {
            builder
                .RegisterType<DocumentProcessing>()
                .As<IDocumentProcessing>()
                .SingleInstance();

            // Fetched from the Xamarin.Forms DependencyService on first resolve, then cached by
            // Autofac.
            builder
                .Register(c => DependencyService.Get<INativeDocumentProcessing>())
                .As<INativeDocumentProcessing>()
                .SingleInstance();
        }
    }
}
