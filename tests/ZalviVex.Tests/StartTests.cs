using Xunit;
using ZalviVex.Phone;

namespace ZalviVex.Tests
{
    public class StartTests : PhoneTest
    {
        [Fact]
        public void NewAccountSeesTheWalkthroughAndNextMovesToStepTwo()
        {
            Start();
            var first = Screen;
            Assert.StartsWith("== WalkThrough_Page1", first);
            Assert.Contains("label: Instant updates", first);
            Assert.Contains("button: Next", first);

            Do("tap Next");
            var second = Screen;
            Assert.Contains("tabs: WalkThrough_Page1 | [WalkThrough_Page2] | WalkThrough_Page3", second);
            Assert.Contains("label: Messenger application", second);
        }

        [Fact]
        public void ActiveLoginOpensTheMainTabs()
        {
            Start(active: true);
            Assert.Equal("AndroidStyle", PhoneHost.CurrentPage.Parent.GetType().Name);
            Assert.Contains("tabs: [News feed] | Notifications | Trending | More", Screen);
        }
    }
}
