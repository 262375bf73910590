using NormeZo.Commons.Components;
using NormeZo.Commons.Components.Enum;
using prinevio.Tests.Support;
using Xamarin.Forms;
using Xunit;

namespace prinevio.Tests.Commons
{
    /// <summary>
    /// A field disabled and enabled again, as the forms' selectors do through their Disabled binding.
    /// </summary>
    public class ZaltevanEntryTests
    {
        public ZaltevanEntryTests()
        {
            FormsPlatform.Init();
        }

        [Fact]
        public void Reenabled_field_gets_back_its_background_and_clear_button()
        {
            var field = new ZaltevanEntry { BackgroundColor = Color.White };

            field.Disabled = true;
            Assert.Equal(ClearButtonMode.NEVER, field.ClearButtonMode);
            field.Disabled = false;

            Assert.Equal(Color.White, field.BackgroundColor);
            Assert.Equal(ClearButtonMode.WHILE_EDITING, field.ClearButtonMode);
        }
    }
}
