/*
 * Drive the app's main page through the phone host with typed commands, then check the rendered
 * screen text, the captured console output and the view model. The cases cover the environment
 * menu, the custom-address and feedback panels, the back key during a run, and the user and
 * application ids. Each Start builds a new phone on the same storage folder, so a second Start
 * reads what the first one saved.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Controls;
using InferenceService;
using LocationUIF.ViewModels;
using Xunit;

namespace LocationUIF.Tests
{
    public class AppJobTests : PhoneTest
    {
        [Fact]
        public void StartOpensOnDogfoodAndASecondStartKeepsTheChoice()
        {
            Start();
            Assert.Contains("text: Dogfood environment is selected.", Screen);
            Assert.Contains("menu: Dogfood environment (current)", Screen);
            // Choosing Custom saves the typed address, which is why the second Start below opens
            // on Custom rather than Dogfood.
            Do("tap Custom environment", "type inferenceUri http://127.0.0.1:9/soap", "tap ok");
            Start();
            Assert.Contains("text: Custom environment is selected.", Screen);
            Assert.Contains("menu: Custom environment (current)", Screen);
            Assert.Equal("http://127.0.0.1:9/soap", Vm.LocationUif.Uri);
        }

        [Fact]
        public void MenuChoosesProdIntAndDogfood()
        {
            Start();
            foreach (var name in new[] { "Prod", "Int", "Dogfood" })
            {
                Do("tap " + name + " environment");
                Assert.Contains("text: " + name + " environment is selected.", Screen);
                Assert.Contains("menu: " + name + " environment (current)", Screen);
                // The word must appear exactly once on the whole screen, so only the chosen menu
                // entry carries "(current)" and no other text uses the word.
                Assert.Single(Regex.Matches(Screen, "current"));
            }
        }

        [Fact]
        public void CustomEnvironmentPanelTakesOnlyAValidUri()
        {
            Start();
            Do("tap Custom environment");
            // The box is found through the page's name scope, which the XAML loader fills with the
            // named elements.
            var uri = (TextBox)Phone.Page.FindName("inferenceUri");
            // The feedback case shows that a box holds a prompt until it is focused, so focus is
            // given before the text is read.
            uri.Focus();
            Assert.Equal(string.Empty, uri.Text);
            Do("tap ok", "type inferenceUri not a uri", "tap ok");
            // An empty box and a malformed address are each refused, so the message box text is
            // written twice and the environment stays on Dogfood.
            Assert.Equal(2, Regex.Matches(Output, "Invalid uri, please correct it.").Count);
            Assert.Contains("text: Dogfood environment is selected.", Screen);
            Do("type inferenceUri http://127.0.0.1:9/soap", "tap ok");
            Assert.DoesNotContain("inferenceUri", Screen);
            Assert.Contains("text: Custom environment is selected.", Screen);
            // Cancel closes the panel without a check, even though the box still holds the earlier
            // text.
            Do("tap Custom environment", "tap cancel");
            Assert.DoesNotContain("inferenceUri", Screen);
        }

        [Fact]
        public void FeedbackPanelMailsTheReport()
        {
            Start();
            Do("tap send");
            var feedback = (TextBox)Phone.Page.FindName("userFeedback");
            Assert.Contains("text box userFeedback: Please add your feedback", Screen);
            feedback.Focus();
            Assert.Equal(string.Empty, feedback.Text);
            // The compose task writes the mail to the console, so the report's feedback element is
            // looked for in Output.
            Do("type userFeedback works here", "tap submit");
            Assert.Contains("[Email] To: feedback@locuif.example", Output);
            Assert.Contains("<UserFeedback>works here</UserFeedback>", Output);
            Assert.DoesNotContain("userFeedback", Screen);
            Do("tap send", "type userFeedback draft", "tap cancel");
            Assert.DoesNotContain("userFeedback", Screen);
            // Cancel restores the prompt and sends nothing, so only the earlier submit produced a
            // mail.
            Assert.Equal("Please add your feedback", feedback.Text);
            Assert.Single(Regex.Matches(Output, "Email\\] To"));
        }

        [Fact]
        public void BackKeyStopsTheWatchers()
        {
            string accessPoints = Path.Combine(Feeds, "known.txt");
            // The server's known access points, each with a BSSID, latitude and longitude; the
            // wifi feed lists the same BSSIDs without colons.
            File.WriteAllLines(accessPoints, new[] { "00:11:22:33:44:01,47.642,-122.141", "00:11:22:33:44:02,47.6424,-122.1402" });
            Feed("wifi.txt", "001122334401", "001122334402");
            Feed("location.txt", "default 1 1", "default 2 2", "default 3 3", "default 4 4", "default 5 5");
            using (var server = new InferenceServer(FreePort(), accessPoints))
            {
                Start();
                Do("tap Custom environment", "type inferenceUri " + server.Uri, "tap ok");
                Vm.OrionFixStartUpCount = 5;
                Do("tap start");
                // The back key is pressed while the run is still waiting for the Location
                // Framework fix.
                WaitFor(() => Vm.ProgressText == "Getting Location Framework fix...");
                Do("back");
                Assert.True(Phone.Closed);
                // The condition never holds, so the queue is pumped for the whole second, giving
                // any late callback time to arrive; the fix staying null shows that the watchers
                // were stopped.
                Phone.PumpUntil(() => false, TimeSpan.FromSeconds(1));
                Assert.Null(Vm.OrionLocationFix);
            }
        }

        [Fact]
        public void ProgressShowsOnlyWhileProgressIsVisible()
        {
            Start();
            Vm.ProgressVisible = false;
            Assert.DoesNotContain("Dogfood environment is selected.", Screen);
            Vm.ProgressVisible = true;
            Assert.Contains("text: Dogfood environment is selected.", Screen);
        }

        [Fact]
        public void UserIdIsTheAnidAfterItsPrefixWhenLongEnough()
        {
            Assert.Null(ViewModel.GetUserId());
            // The feed is split at its first '=', so the key is ANID and the value starts with
            // "A=". The 32 characters after that prefix, up to the '&', are the id.
            Feed("user.txt", "ANID=A=0123456789ABCDEF0123456789ABCDEF&E=1");
            Assert.Equal("0123456789ABCDEF0123456789ABCDEF", ViewModel.GetUserId());
            // Only 31 characters follow the prefix here, which is too short, so no id is returned.
            Feed("user.txt", "ANID=A=0123456789ABCDEF0123456789ABCDE");
            Assert.Null(ViewModel.GetUserId());
        }

        [Fact]
        public void ApplicationIdIsTheManifestProductIdNormalised()
        {
            // The expected value is a lower-case GUID without braces.
            Assert.Equal("4d5045be-c4ac-4961-96db-1dbd30974fdf", ViewModel.GetApplicationId());
        }
    }
}
