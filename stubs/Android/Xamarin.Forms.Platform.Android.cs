// Stand-in for Xamarin.Forms' Android platform (Forms.Init, the activity that loads the App, the
// registrar's renderers), which needs an Android runtime: it renders the page shown on the
// stand-in device and prints its texts.
using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android;
using Android.Content;
using Android.OS;
using Android.Views;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;
using AView = Android.Views.View;

namespace Xamarin.Forms
{
    public enum AndroidTitleBarVisibility
    {
        Default,
        Never
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportRendererAttribute : HandlerAttribute
    {
        public ExportRendererAttribute(Type handler, Type target) : base(handler, target)
        {
        }
    }

    public static class Forms
    {
        public static Context Context { get; private set; }

        public static AndroidTitleBarVisibility TitleBarVisibility { get; private set; }

        public static void Init(Context activity, Bundle bundle)
        {
            Context = activity;
            Device.PlatformServices = new AndroidPlatformServices();
            DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();
            Registrar.RegisterAll(new[] { typeof(ExportRendererAttribute) });
        }

        public static void SetTitleBarVisibility(AndroidTitleBarVisibility visibility)
        {
            TitleBarVisibility = visibility;
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public class FormsApplicationActivity : global::Android.App.Activity
    {
        /// <summary>Starts the app and shows its page; a NavigationPage's page is shown again after each push and pop.</summary>
        public void LoadApplication(Application application)
        {
            Application.Current = application;
            application.SendStart();
            if (application.MainPage is NavigationPage navigation)
            {
                navigation.Pushed += (s, e) => Platform.Show(navigation.CurrentPage);
                navigation.Popped += (s, e) => Platform.Show(navigation.CurrentPage);
                Platform.Show(navigation.CurrentPage);
            }
            else
            {
                Platform.Show(application.MainPage);
            }
        }
    }

    public interface IVisualElementRenderer
    {
        VisualElement Element { get; }

        AView View { get; }

        void SetElement(VisualElement element);
    }

    public static class Platform
    {
        static readonly ConditionalWeakTable<VisualElement, IVisualElementRenderer> _renderers = new ConditionalWeakTable<VisualElement, IVisualElementRenderer>();

        public static IVisualElementRenderer GetRenderer(VisualElement element)
        {
            return _renderers.TryGetValue(element, out var renderer) ? renderer : null;
        }

        internal static void Show(Page page)
        {
            StandInDevice.Print($"--- {page.GetType().Name} ---");
            Render(page, true);
        }

        /// <summary>
        /// Gives the element and its children the renderers the registrar holds for them, and prints
        /// the text of each visible Label and Button. A ListView's cells are its renderer's to show.
        /// </summary>
        internal static void Render(Element element, bool visible)
        {
            var handler = Registrar.Registered.GetHandlerTypeForObject(element);
            if (element is VisualElement view)
            {
                visible &= view.IsVisible;
                if (handler != null)
                {
                    var renderer = (IVisualElementRenderer)Activator.CreateInstance(handler);
                    _renderers.AddOrUpdate(view, renderer);
                    renderer.SetElement(view);
                }
            }
            var text = (element as Label)?.Text ?? (element as Button)?.Text;
            if (visible && !string.IsNullOrEmpty(text))
            {
                StandInDevice.Print(text);
            }
            if (element is ListView)
            {
                return;
            }
            foreach (var child in ((IElementController)element).LogicalChildren)
            {
                Render(child, visible);
            }
        }
    }

    public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
    {
        public ElementChangedEventArgs(TElement oldElement, TElement newElement)
        {
            OldElement = oldElement;
            NewElement = newElement;
        }

        public TElement OldElement { get; }

        public TElement NewElement { get; }
    }

    public class VisualElementRenderer<TElement> : ViewGroup, IVisualElementRenderer where TElement : VisualElement
    {
        public VisualElementRenderer() : base(Forms.Context)
        {
        }

        public TElement Element { get; private set; }

        VisualElement IVisualElementRenderer.Element => Element;

        public AView View => this;

        public void SetElement(VisualElement element)
        {
            var old = Element;
            Element = (TElement)element;
            OnElementChanged(new ElementChangedEventArgs<TElement>(old, Element));
        }

        protected virtual void OnElementChanged(ElementChangedEventArgs<TElement> e)
        {
        }
    }

    public class ViewRenderer<TView, TNativeView> : VisualElementRenderer<TView> where TView : Xamarin.Forms.View where TNativeView : AView
    {
        public TNativeView Control { get; private set; }

        /// <summary>Creates the native control on the first element.</summary>
        protected override void OnElementChanged(ElementChangedEventArgs<TView> e)
        {
            base.OnElementChanged(e);
            if (Control == null && e.NewElement != null)
            {
                Control = (TNativeView)Activator.CreateInstance(typeof(TNativeView), Context);
                AddView(Control);
            }
        }
    }

    public class ButtonRenderer : ViewRenderer<Button, global::Android.Widget.Button>
    {
    }

    public class LabelRenderer : ViewRenderer<Label, global::Android.Widget.TextView>
    {
    }

    /// <summary>Shows a cell for each item, each through its own cell renderer.</summary>
    public class ListViewRenderer : ViewRenderer<ListView, global::Android.Widget.ListView>
    {
        protected override void OnElementChanged(ElementChangedEventArgs<ListView> e)
        {
            base.OnElementChanged(e);
            if (e.NewElement == null)
            {
                return;
            }
            foreach (Cell cell in ((ITemplatedItemsView<Cell>)e.NewElement).TemplatedItems)
            {
                var renderer = (CellRenderer)Activator.CreateInstance(Registrar.Registered.GetHandlerTypeForObject(cell) ?? typeof(ViewCellRenderer));
                Control.AddView(renderer.GetCell(cell, null, Control, Context));
            }
        }
    }

    public class CellRenderer
    {
        /// <summary>Builds the cell's view, then forwards the cell's property changes to OnCellPropertyChanged.</summary>
        public AView GetCell(Cell item, AView convertView, ViewGroup parent, Context context)
        {
            var view = GetCellCore(item, convertView, parent, context);
            item.PropertyChanged += OnCellPropertyChanged;
            return view;
        }

        protected virtual AView GetCellCore(Cell item, AView convertView, ViewGroup parent, Context context)
        {
            return new AView(context);
        }

        protected virtual void OnCellPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
        }
    }

    public class ViewCellRenderer : CellRenderer
    {
        /// <summary>A container holding the rendered view of the cell.</summary>
        protected override AView GetCellCore(Cell item, AView convertView, ViewGroup parent, Context context)
        {
            var content = ((ViewCell)item).View;
            Platform.Render(content, true);
            var container = new ViewGroup(context);
            var renderer = Platform.GetRenderer(content);
            if (renderer != null)
            {
                container.AddView(renderer.View);
            }
            return container;
        }
    }

    public static class ColorExtensions
    {
        public static global::Android.Graphics.Color ToAndroid(this Color self)
        {
            return new global::Android.Graphics.Color((int)(self.R * 255), (int)(self.G * 255), (int)(self.B * 255), (int)(self.A * 255));
        }
    }

    class SystemResourcesProvider : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }

    /// <summary>What Xamarin.Forms asks of the platform; members the app never reaches throw.</summary>
    class AndroidPlatformServices : IPlatformServices
    {
        public bool IsInvokeRequired => false;

        public string RuntimePlatform => Device.Android;

        /// <summary>
        /// Always Light in this stub, whereas Xamarin.Forms on Android reads the theme from the
        /// device's night-mode setting.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        /// <summary>
        /// Runs the action at once on the calling thread, and IsInvokeRequired above is fixed at
        /// false; Xamarin.Forms on Android posts the action to the main looper and reports whether
        /// the caller is off the main thread.
        /// </summary>
        public void BeginInvokeOnMainThread(Action action) => action();

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public string GetHash(string input) => GetMD5Hash(input);

        public string GetMD5Hash(string input) => Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(input)));

        public Color GetNamedColor(string name) => Color.Default;

        /// <summary>Android's text sizes in dp.</summary>
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Medium: return 17;
                case NamedSize.Large: return 22;
                default: return 14;
            }
        }

        /// <summary>
        /// Returns an empty size request without measuring anything, whereas Xamarin.Forms measures
        /// the native view of the element's renderer.
        /// </summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest();

        /// <summary>The device shows the URI it was asked to open.</summary>
        public void OpenUriAction(Uri uri) => StandInDevice.Print($"open: {uri}");

        public Ticker CreateTicker() => throw new NotSupportedException();

        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();

        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();

        /// <summary>
        /// Throws, so Device.StartTimer fails in this stub; Xamarin.Forms on Android calls the
        /// callback again after each interval for as long as it returns true.
        /// </summary>
        public void StartTimer(TimeSpan interval, Func<bool> callback) => throw new NotSupportedException();

        public void QuitApplication() => throw new NotSupportedException();
    }
}

namespace Xamarin.Forms.Platform.Android.AppCompat
{
    public class PickerRenderer : ViewRenderer<Picker, global::Android.Widget.EditText>
    {
    }
}
