/*
 * Checks what the Android side of the framework does to native controls once a forms activity is
 * running. The constructor initialises Forms on a shared activity and then calls Framework.Init.
 * Each test builds its views into a page with Load, then reaches each view's native widget through
 * its renderer to check typefaces, spacing, padding, backgrounds, selection colours and window
 * flags. xUnit makes a new instance for every test, so both Init calls run before each one.
 */
using System.Linq;
using Almevel.Xamarin.Plugins.Framework.Abstractions;
using Almevel.Xamarin.Plugins.Framework.Droid;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Plugin.Iconize;
using Plugin.Iconize.Fonts;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;
using Button = Xamarin.Forms.Button;
using ListView = Xamarin.Forms.ListView;
using View = Xamarin.Forms.View;
using Color = Xamarin.Forms.Color;

namespace IxsaRia.Tests
{
    public class FrameworkTests
    {
        /// <summary>
        /// Every test loads its page into this one activity, and the full-screen test reads this
        /// activity's window flags.
        /// </summary>
        readonly FormsApplicationActivity _activity = new FormsApplicationActivity();

        public FrameworkTests()
        {
            Forms.Init(_activity, null);
            Framework.Init();
        }

        /// <summary>
        /// The tests read renderers as soon as this returns, so they depend on loading the
        /// application having created a renderer for every view.
        /// </summary>
        void Load(params View[] views)
        {
            var layout = new StackLayout();
            foreach (var view in views)
            {
                layout.Children.Add(view);
            }
            _activity.LoadApplication(new Xamarin.Forms.Application { MainPage = new ContentPage { Content = layout } });
        }

        static TControl Control<TControl>(VisualElement element) where TControl : Android.Views.View
        {
            // Renderer types differ per view, so Control is read through dynamic binding. The cast
            // throws if the native widget is not the requested type.
            return (TControl)((dynamic)Platform.GetRenderer(element)).Control;
        }

        [Fact]
        public void InitStoresTheScreenInDpAndRegistersFontAwesome()
        {
            Assert.Equal(new Size(360, 640), AppExtended.ScreenSize);
            // Right after Init the font cache holds nothing, so no fonts have been loaded yet.
            Assert.Empty(Framework.FontsCache);
            Assert.IsType<FontAwesomeModule>(Iconize.Modules.Last());
        }

        [Fact]
        public void AFontFamilyTakesItsAssetOnceAndAMissingOneKeepsTheDefault()
        {
            var label = new Label { FontFamily = "TestFont" };
            var button = new Button { FontFamily = "TestFont" };
            var picker = new ExtendedPicker { Font = Font.OfSize("TestFont", 12) };
            var missing = new Label { FontFamily = "Missing" };
            Load(label, button, picker, missing);

            // The indexer throws if the font was never loaded.
            var typeface = Framework.FontsCache["TestFont"];
            Assert.NotNull(typeface);
            Assert.Same(typeface, Control<Android.Widget.TextView>(label).Typeface);
            Assert.Same(typeface, Control<Android.Widget.Button>(button).Typeface);
            Assert.Same(typeface, Control<Android.Widget.EditText>(picker).Typeface);
            // A family with no matching asset leaves the native Typeface unset. Single then shows
            // it added nothing to the cache, and that the three views sharing TestFont were served
            // by one entry.
            Assert.Null(Control<Android.Widget.TextView>(missing).Typeface);
            Assert.Single(Framework.FontsCache);
        }

        [Fact]
        public void ExtendedViewsApplySpacingUnderlinePaddingAndPickerSize()
        {
            var spaced = new ExtendedLabel { LetterSpacing = 4, IsUnderline = true };
            var plain = new ExtendedLabel();
            var start = new ExtendedButton { HorizontalContentAlignment = TextAlignment.Start, ButtonPaddingLeft = 10 };
            var end = new ExtendedButton { HorizontalContentAlignment = TextAlignment.End, ButtonPaddingRight = 5 };
            var picker = new ExtendedPicker { Font = Font.OfSize("TestFont", 12) };
            Load(spaced, plain, start, end, picker);

            // A LetterSpacing of 4 is expected as 0.1 on the native view, compared to five decimal
            // places.
            Assert.Equal(0.1f, Control<Android.Widget.TextView>(spaced).LetterSpacing, 5);
            Assert.True(Control<Android.Widget.TextView>(spaced).PaintFlags.HasFlag(PaintFlags.UnderlineText));
            Assert.Equal(0f, Control<Android.Widget.TextView>(plain).LetterSpacing);
            Assert.False(Control<Android.Widget.TextView>(plain).PaintFlags.HasFlag(PaintFlags.UnderlineText));

            var startButton = Control<Android.Widget.Button>(start);
            Assert.Equal(GravityFlags.CenterVertical | GravityFlags.Start, startButton.Gravity);
            // A left padding of 10 is expected as 30 pixels, and the right padding of 5 below as
            // 15, so both are scaled by three.
            Assert.Equal(30, startButton.PaddingLeft);
            Assert.False(startButton.IsAllCaps);
            var endButton = Control<Android.Widget.Button>(end);
            Assert.Equal(GravityFlags.CenterVertical | GravityFlags.End, endButton.Gravity);
            Assert.Equal((0, 15), (endButton.PaddingLeft, endButton.PaddingRight));

            // The picker's native background is removed, and its font size of 12 is expected as a
            // text size of 36.
            Assert.Null(Control<Android.Widget.EditText>(picker).Background);
            Assert.Equal(36f, Control<Android.Widget.EditText>(picker).TextSize);
        }

        [Fact]
        public void OnlyAStackLayoutInABorderViewContainerIsRounded()
        {
            var inside = new StackLayout();
            var outside = new StackLayout();
            Load(new BorderViewContainer { Content = inside }, outside);

            // A StackLayout is rounded with a GradientDrawable only when it sits in a
            // BorderViewContainer. Its twin outside keeps no background.
            Assert.IsType<GradientDrawable>(((ViewGroup)Platform.GetRenderer(inside)).Background);
            Assert.Null(((ViewGroup)Platform.GetRenderer(outside)).Background);
            // Detaches the rounded renderer from its element once the checks are done.
            Platform.GetRenderer(inside).SetElement(null);
        }

        [Fact]
        public void ASelectedCellThatIsNotSelectableTakesTheSelectedColour()
        {
            var list = new ListView
            {
                ItemsSource = new[] { false, true, false },
                ItemTemplate = new DataTemplate(() =>
                {
                    var cell = new ExtendedViewCell { SelectedBackgroundColor = Color.Red, View = new Label() };
                    // Binding to "." sets Selectable from the item itself, so the items false,
                    // true, false give cells that are unselectable, selectable, unselectable.
                    cell.SetBinding(ExtendedViewCell.SelectableProperty, ".");
                    return cell;
                })
            };
            Load(list);
            var cells = ((ITemplatedItemsView<Cell>)list).TemplatedItems.Cast<ExtendedViewCell>().ToList();
            var views = Control<Android.Widget.ListView>(list);

            // Both the first (unselectable) and the second (selectable) cell are selected. Only
            // the first row gets the red background, with R equal to 255. The selectable second
            // row and the unselected third row keep no background.
            cells[0].IsSelected = true;
            cells[1].IsSelected = true;

            Assert.Equal(3, views.ChildCount);
            Assert.Equal(255, ((ColorDrawable)views.GetChildAt(0).Background).Color.R);
            Assert.Null(views.GetChildAt(1).Background);
            Assert.Null(views.GetChildAt(2).Background);
        }

        [Fact]
        public void FullScreenSetsTheWindowFlagAndHidesTheTitleBarUntilCleared()
        {
            var device = new ExtendedDevice();

            // Setting full screen sets the window flag and hides the title bar. Clearing it
            // restores both to their defaults.
            device.SetFullScreen();
            Assert.True(_activity.Window.Attributes.Flags.HasFlag(WindowManagerFlags.Fullscreen));
            Assert.Equal(AndroidTitleBarVisibility.Never, Forms.TitleBarVisibility);

            device.ClearFullScreen();
            Assert.False(_activity.Window.Attributes.Flags.HasFlag(WindowManagerFlags.Fullscreen));
            Assert.Equal(AndroidTitleBarVisibility.Default, Forms.TitleBarVisibility);
        }
    }
}
