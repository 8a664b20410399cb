using System.IO;
using BrivaRix.Tests.Evtero.Graphics;
using Evtero;
using Evtero.Content;
using Evtero.Graphics;
using Evtero.Storage;
using Xunit;
using static BrivaRix.Tests.Evtero.Content.Package;

namespace BrivaRix.Tests.Evtero.Content
{
    [Collection("GL")]
    public class SpriteSheetTests
    {
        readonly GLTestView view;

        public SpriteSheetTests(GLTestView view)
        {
            this.view = view;
        }

        // Art does not ship: a sheet whose image is missing still has its frames, on a blank
        // texture that covers them.
        [Fact]
        public void SheetWhoseImageIsMissingGetsABlankTextureCoveringItsFrames()
        {
            var assets = Zip(("Common/coins.json", Json(@"{
                'frames': {
                    'coin1': {'frame': {'x': 0, 'y': 0, 'w': 30, 'h': 32}, 'spriteSourceSize': {'x': 1, 'y': 0}, 'sourceSize': {'w': 32, 'h': 32}},
                    'coin2': {'frame': {'x': 30, 'y': 2, 'w': 32, 'h': 30}, 'spriteSourceSize': {'x': 0, 'y': 2}, 'sourceSize': {'w': 32, 'h': 32}}},
                'meta': {'image': 'coins.png'}}")));
            var game = new Game(ContentPlatform.Create(view.Device));
            var package = ZipFile.CreateZipFile(new MemoryStream(assets), "package.zip");
            using (var content = new ContentManager(game, new ZipFileStorage(package, "Common/")))
            {
                var sheet = view.Invoke(() => content.Load<SpriteFrameSheet>("coins.json"));
                var frames = sheet.GetFrames();
                Assert.Equal(2, frames.Length);
                Assert.Equal(new Rectangle(30, 2, 32, 30), frames[1].sourceRectangle);
                Assert.Equal((0, 2, 32, 32), (frames[1].offset.X, frames[1].offset.Y, frames[1].width, frames[1].height));
                Assert.Equal((62, 32), (sheet.Texture.Width, sheet.Texture.Height));
                view.Invoke(() => { content.UnLoad(); return 0; });
            }
        }
    }
}
