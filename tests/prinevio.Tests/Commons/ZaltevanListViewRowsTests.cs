/*
 * Feeds ZaltevanListView.Rows a hand-made source with two sections and names each row, to check
 * the order in which headers and items come out.
 */
using System.Collections.Generic;
using System.Linq;
using NormeZo.Commons.Components.ZaltevanListView;
using NormeZo.Commons.Components.ZaltevanListView.Impl;
using Xunit;

namespace prinevio.Tests.Commons
{
    /// <summary>
    /// The rows a ZaltevanListView shows for sectioned data, as the picker's grouped data gives it.
    /// </summary>
    public class ZaltevanListViewRowsTests
    {
        /// <summary>
        /// An item known only by its Id, which serves to name the row.
        /// </summary>
        class Item : IZaltevanListViewDataItem
        {
            public Item(string id) { Id = id; }
            public string Id { get; }
            public int Type => -1;
        }

        class Data : ZaltevanListViewBaseData
        {
            public bool HideFirst;
            public override bool HiddenFirstSection => HideFirst;
            /// <summary>
            /// Section A holds a1 and a2. Section B holds b1.
            /// </summary>
            public override IList<IZaltevanListViewDataSection> Sections()
                => new IZaltevanListViewDataSection[] { new ZaltevanListViewDataSection("A"), new ZaltevanListViewDataSection("B") };
            public override IList<IZaltevanListViewDataItem> ItemsInSection(int sectionIndex)
                => sectionIndex == 0 ? new IZaltevanListViewDataItem[] { new Item("a1"), new Item("a2") } : new IZaltevanListViewDataItem[] { new Item("b1") };
        }

        /// <summary>
        /// A SectionRow is shown as its title in brackets. Any other row must be an Item and is
        /// shown by its Id.
        /// </summary>
        static string Describe(object row) => row is ZaltevanListView.SectionRow section ? "[" + section.Section.Title + "]" : ((Item)row).Id;

        [Fact]
        public void EachSectionHeaderPrecedesItsItemsUnlessTheFirstIsHidden()
        {
            Assert.Equal(new[] { "[A]", "a1", "a2", "[B]", "b1" }, ZaltevanListView.Rows(new Data()).Select(Describe));
            // Hiding the first section drops only the [A] header; a1 and a2 still come first.
            Assert.Equal(new[] { "a1", "a2", "[B]", "b1" }, ZaltevanListView.Rows(new Data { HideFirst = true }).Select(Describe));
        }
    }
}
