// Stand-in for Xamarin.Forms' Android platform: Forms.Init, the activity that loads the app, and the renderers'
// base classes. Xamarin.Forms' own core, from NuGet, does the rest for real.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;
using AColor = Android.Graphics.Color;
using AProgressBar = Android.Widget.ProgressBar;
using AView = Android.Views.View;
using AWebView = Android.Webkit.WebView;
using Bundle = Android.OS.Bundle;
using Context = Android.Content.Context;
using EditText = Android.Widget.EditText;

[assembly: Xamarin.Forms.Dependency(typeof(SystemResourcesProvider))]
namespace Xamarin.Forms
{
    public static class Forms
    {
        public static Context Context { get; private set; }

        public static void Init(Context activity, Bundle bundle)
        {
            Context = activity;
            Device.PlatformServices = new PlatformServices();
            Registrar.RegisterAll(new[] { typeof(ExportRendererAttribute) });
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    class PlatformServices : IPlatformServices
    {
        public string RuntimePlatform => Device.Android;
        /// <summary>
        /// Runs the action inline on the calling thread, unlike Xamarin.Forms on Android, which
        /// posts it to the UI thread.
        /// </summary>
        public void BeginInvokeOnMainThread(Action action) => action();
        public OSAppTheme RequestedTheme => OSAppTheme.Unspecified;
        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
        /// <summary>
        /// From here on each member throws, where the real platform implements it.
        /// </summary>
        public bool IsInvokeRequired => throw new NotSupportedException();
        public Ticker CreateTicker() => throw new NotSupportedException();
        public string GetHash(string input) => throw new NotSupportedException();
        public string GetMD5Hash(string input) => throw new NotSupportedException();
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => throw new NotSupportedException();
        public Color GetNamedColor(string name) => throw new NotSupportedException();
        public Task<System.IO.Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();
        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();
        public void OpenUriAction(Uri uri) => throw new NotSupportedException();
        public void StartTimer(TimeSpan interval, Func<bool> callback) => throw new NotSupportedException();
        public void QuitApplication() => throw new NotSupportedException();
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => throw new NotSupportedException();
    }

    class SystemResourcesProvider : ISystemResourcesProvider
    {
        /// <summary>
        /// Empty here; the real platform supplies its built-in text styles.
        /// </summary>
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public class ExportRendererAttribute : HandlerAttribute
    {
        public ExportRendererAttribute(Type handler, Type target) : base(handler, target) { }
    }

    public static class ColorExtensions
    {
        public static AColor ToAndroid(this Color self) => AColor.ParseColor(self.ToHex());
    }

    public class FormsAppCompatActivity : global::Android.App.Activity
    {
        public static int TabLayoutResource { get; set; }
        public static int ToolbarResource { get; set; }

        /// <summary>
        /// Renders the page tree once only, so elements added later get no renderer, unlike the
        /// real platform.
        /// </summary>
        protected void LoadApplication(Application application)
        {
            Console.WriteLine($"loaded {application}");
            Draw(application.MainPage);
        }

        void Draw(Element element)
        {
            if (element is VisualElement visual && Platform.CreateRendererWithContext(visual, this) is { } renderer)
                Console.WriteLine($"  {element} drawn by {renderer}");
            foreach (var child in ((IElementController)element).LogicalChildren)
                Draw(child);
        }
    }

    public static class Platform
    {
        static readonly Dictionary<VisualElement, IVisualElementRenderer> renderers = new Dictionary<VisualElement, IVisualElementRenderer>();

        public static IVisualElementRenderer CreateRendererWithContext(VisualElement element, Context context)
        {
            var renderer = Registrar.Registered.GetHandlerForObject<IVisualElementRenderer>(element, context);
            if (renderer == null) return null;
            renderer.SetElement(element);
            renderers[element] = renderer;
            return renderer;
        }

        public static IVisualElementRenderer GetRenderer(VisualElement element) => renderers.GetValueOrDefault(element);
    }

    public interface IVisualElementRenderer : IRegisterable
    {
        void SetElement(VisualElement element);
    }

    public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
    {
        public ElementChangedEventArgs(TElement oldElement, TElement newElement) => (OldElement, NewElement) = (oldElement, newElement);

        public TElement OldElement { get; }
        public TElement NewElement { get; }
    }

    public abstract class ViewRenderer<TElement, TNativeView> : IVisualElementRenderer where TElement : View where TNativeView : AView, new()
    {
        protected ViewRenderer(Context context) { }

        public TElement Element { get; private set; }
        public TNativeView Control { get; private set; }

        public void SetElement(VisualElement element)
        {
            var oldElement = Element;
            Element = (TElement)element;
            // The native control exists before OnElementChanged runs; in Xamarin.Forms a renderer
            // creates it in OnElementChanged through SetNativeControl.
            Control ??= new TNativeView();
            // The old element is never unsubscribed, unlike Xamarin.Forms.
            element.PropertyChanged += OnElementPropertyChanged;
            OnElementChanged(new ElementChangedEventArgs<TElement>(oldElement, Element));
        }

        protected virtual void OnElementChanged(ElementChangedEventArgs<TElement> e) { }

        protected virtual void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e) { }
    }

    public class ProgressBarRenderer : ViewRenderer<ProgressBar, AProgressBar>
    {
        public ProgressBarRenderer(Context context) : base(context) { }
    }

    public class PickerRenderer : ViewRenderer<Picker, EditText>
    {
        public PickerRenderer(Context context) : base(context) { }
    }

    public class WebViewRenderer : ViewRenderer<WebView, AWebView>
    {
        public WebViewRenderer(Context context) : base(context) { }
    }
}
