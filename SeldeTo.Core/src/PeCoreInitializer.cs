using SeldeTo.Core.Component.Navigation.Page;

namespace SeldeTo.Core
{
    public static class PeCoreInitializer
    {
        public static void Init()
        {
            // Referencing a type is enough to make the assembly load, so the types XAML names
            // only by clr-namespace can be found before their first use.
            var type = typeof(PeContentPage);
        }
    }
}
