using System;
using System.IO;
using BrivaRix.Tests.Evtero.Content;
using BrivaRix.Tests.Evtero.Graphics;
using Evtero;
using Evtero.Content;
using Evtero.MVC;
using Evtero.Scene;
using Evtero.SceneV2.Scroll;
using Evtero.SceneV2.Widgets;
using Evtero.Storage;
using Xunit;
using static BrivaRix.Tests.Evtero.Content.Package;
using Index = Evtero.MVC.Index;

namespace BrivaRix.Tests.Evtero.Scene
{
    /// <summary>Rows of a table made from a scene file, as the game's list popups make theirs.</summary>
    [Collection("GL")]
    public class ScrollSceneItemTests
    {
        const int Side = 16;
        readonly GLTestView view;

        public ScrollSceneItemTests(GLTestView view)
        {
            this.view = view;
        }

        // A row 16 x 4 with a red 2x2 mark at (2, 1).
        static readonly byte[] Assets = Zip(
            ("row.object", Json(@"{'objects': {
                'root': {'type': 'sceneObject', 'properties': {'Size': [16, 4]}, 'children': ['mark']},
                'mark': {'type': 'sprite', 'properties': {'Id': 'mark', 'SpriteName': 'mark.pvr', 'Position': [2, 1]}}}}")),
            ("mark.pvr", Pvr(2, 2, 255, 0, 0)));

        /// <summary>A row whose mark moves right by 4 for each step of its data.</summary>
        class RowItem : ScrollSceneItem
        {
            public SpriteSceneObject Mark;

            public RowItem(IContentManager content) : base(content, "row.object")
            {
            }

            protected override void InitializeComponents()
            {
                Mark = _sceneObject.FindById<SpriteSceneObject>("mark");
            }

            public void SetData(int steps)
            {
                Mark.Model.Position = new Vector2D(2 + 4 * steps, 1);
            }
        }

        class RowBinding : DataViewBinding
        {
            readonly IContentManager content;

            public RowBinding(IContentManager content)
            {
                this.content = content;
            }

            protected override IScrollItem CreateItem(Index index, object data)
            {
                var item = new RowItem(content);
                item.Initialize();
                return item;
            }

            public override bool SetData(Index index, IScrollItem so, object data, int role = 0)
            {
                ((RowItem)so).SetData((int)data);
                return true;
            }
        }

        class Rows : AbstractModel
        {
            public override int RowsCount => 2;
            public override int ColumnsCount => 1;
            public override object Data(Index index) => index.Row;
        }

        [Fact]
        public void ItemsBuiltFromTheSceneFileShowTheirDataInTheTableRows()
        {
            var (found, size, shot) = view.Invoke(() =>
            {
                var game = new Game(ContentPlatform.Create(view.Device));
                var content = new HierarchicContentManager(game,
                    new ZipFileStorage(ZipFile.CreateZipFile(new MemoryStream(Assets), "package.zip"), ""));
                var lone = new RowItem(content);
                lone.Initialize();
                var parts = (lone.Mark != null, lone.ItemSize);
                lone.Dispose();

                // FlexHeight rows, as the game's lists have them, take their items' height.
                var table = new TableView(game, new RowBinding(content))
                {
                    DefaultColumnWidth = 16, DefaultRowHeight = 2, DefaultRowResizeMode = ResizeMode.FlexHeight
                };
                table.Model.Size = new Size(Side, Side);
                table.DataModel = new Rows();
                game.ComponentManager.Add(table);
                var picture = Frame(game);
                game.Dispose();
                content.Dispose();
                return (parts.Item1, parts.ItemSize, picture);
            });

            Assert.True(found);
            Assert.Equal(new Size(16, 4), size);
            // Row 0 at y 0 with its mark at (2, 1); row 1 at y 4 with its mark moved to (6, 1).
            Assert.Equal(new byte[] { 255, 0, 0, 255 }, Pixel(shot, 2, 1));
            Assert.Equal(new byte[] { 255, 0, 0, 255 }, Pixel(shot, 7, 6));
            Assert.Equal(new byte[] { 0, 0, 0, 0 }, Pixel(shot, 2, 5));
            Assert.Equal(new byte[] { 0, 0, 0, 0 }, Pixel(shot, 2, 9));
        }

        /// <summary>Updates and draws a frame into a render target and reads it back.</summary>
        byte[] Frame(Game game)
        {
            return view.DrawFrame(game, TimeSpan.FromMilliseconds(16), Side, Side);
        }

        static byte[] Pixel(byte[] pixels, int x, int y)
        {
            return GLTestView.Pixel(pixels, Side, x, y);
        }
    }
}
