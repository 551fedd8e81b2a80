// Stand-in for the Unity engine: Social, the Android Java bridge that Screenshot uses, and the
// billing stand-in behind UnityEngine.Purchasing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportScore(long score, string board, Action<bool> callback);
    }
}

namespace UnityEngine
{
    public static class Social
    {
        /// <summary>Without an active platform, no one is signed in and nothing is reported.</summary>
        class Offline : ISocialPlatform, ILocalUser
        {
            public ILocalUser localUser => this;
            public bool authenticated => false;
            public void Authenticate(Action<bool> callback) => callback(false);
            public void ReportScore(long score, string board, Action<bool> callback) => callback(false);
        }

        static ISocialPlatform active;
        public static ISocialPlatform Active { get => active ??= new Offline(); set => active = value; }
        public static ILocalUser localUser => Active.localUser;
        public static void ReportScore(long score, string board, Action<bool> callback) => Active.ReportScore(score, board, callback);
    }

    /// <summary>
    /// The few Java objects that sharing an image needs: a file, an intent, a URI and the activity,
    /// whose startActivity says the share sheet on the output.
    /// </summary>
    public class AndroidJavaObject
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        /// <summary>
        /// The class name is ignored and only the first argument is kept, under "path"; Unity's
        /// AndroidJavaObject creates a real Java object of that class with all the arguments.
        /// </summary>
        public AndroidJavaObject(string className, params object[] args)
        {
            if (args.Length > 0) values["path"] = args[0];
        }

        public T Call<T>(string methodName, params object[] args) => (T)Invoke(methodName, args);
        public void Call(string methodName, params object[] args) => Invoke(methodName, args);
        public T CallStatic<T>(string methodName, params object[] args) => (T)Invoke(methodName, args);

        /// <summary>
        /// Static fields are made up here. currentActivity gives a new empty object, and any name
        /// other than ACTION_SEND loses its first six characters to become an intent extra, so
        /// EXTRA_TEXT gives android.intent.extra.TEXT. Unity reads the real static field.
        /// </summary>
        public T GetStatic<T>(string fieldName) => (T)(fieldName switch
        {
            "currentActivity" => new AndroidJavaObject("android.app.Activity"),
            "ACTION_SEND" => "android.intent.action.SEND",
            _ => (object)("android.intent.extra." + fieldName.Substring(6))
        });

        /// <summary>
        /// Only these method names are known, and any other throws NotSupportedException;
        /// startActivity prints one line to the console instead of opening a share sheet. Unity
        /// forwards any call to the Java method of that name.
        /// </summary>
        object Invoke(string method, object[] args)
        {
            switch (method)
            {
                case "exists": return File.Exists((string)values["path"]);
                case "fromFile": return new AndroidJavaObject("android.net.Uri", "file://" + ((AndroidJavaObject)args[0]).values["path"]);
                case "setAction": case "setType": values[method] = args[0]; return this;
                case "putExtra": values[(string)args[0]] = args[1]; return this;
                case "createChooser":
                    var chooser = new AndroidJavaObject("android.content.Intent");
                    chooser.values["intent"] = args[0];
                    chooser.values["title"] = args[1];
                    return chooser;
                case "startActivity":
                    var sheet = ((AndroidJavaObject)args[0]).values;
                    var intent = ((AndroidJavaObject)sheet["intent"]).values;
                    Console.WriteLine("Share sheet \"" + sheet["title"] + "\": " + intent["setType"] + " " +
                        ((AndroidJavaObject)intent["android.intent.extra.STREAM"]).values["path"] + " \"" + intent["android.intent.extra.TEXT"] + "\"");
                    return null;
            }
            throw new NotSupportedException(method);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}

namespace UnityEngine.Purchasing
{
    public enum ProductType { NonConsumable }
    public enum InitializationFailureReason { PurchasingUnavailable }
    public enum PurchaseFailureReason { PaymentDeclined }
    public enum PurchaseProcessingResult { Complete }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IStoreExtension { }

    public interface IAppleExtensions : IStoreExtension
    {
        void RestoreTransactions(Action<bool> callback);
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : IStoreExtension;
    }

    public class ProductDefinition
    {
        public string id, storeSpecificId;
        public ProductType type;
    }

    public class ProductMetadata
    {
        public string localizedPriceString, localizedTitle, localizedDescription;
    }

    public class Product
    {
        public ProductDefinition definition;
        public ProductMetadata metadata;
        public bool availableToPurchase;
    }

    public class ProductCollection
    {
        internal List<Product> all = new List<Product>();
        public Product WithID(string id) => all.FirstOrDefault(p => p.definition.id == id);
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; internal set; }
    }

    public class StandardPurchasingModule
    {
        public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
    }

    public class ConfigurationBuilder
    {
        internal List<ProductDefinition> products = new List<ProductDefinition>();
        public static ConfigurationBuilder Instance(StandardPurchasingModule module) => new ConfigurationBuilder();

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            products.Add(new ProductDefinition { id = id, storeSpecificId = id, type = type });
            return this;
        }
    }

    /// <summary>
    /// The billing stand-in. Products get their metadata from store.catalog; it needs the internet,
    /// and every purchase answers unpaid. Only a test's own call (Approve) makes it approve one.
    /// </summary>
    public static class UnityPurchasing
    {
        class Store : IStoreController, IExtensionProvider
        {
            internal IStoreListener listener;
            public ProductCollection products { get; } = new ProductCollection();
            public void InitiatePurchase(Product product) => listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
            public T GetExtension<T>() where T : IStoreExtension => default;
        }

        static Store store;

        /// <summary>
        /// The listener is answered inside this call, and with no network it fails at once. Unity
        /// IAP answers later and keeps retrying while the network is down instead of reporting
        /// failure. Products absent from store.catalog come back unavailable, with empty metadata.
        /// </summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                listener.OnInitializeFailed(InitializationFailureReason.PurchasingUnavailable);
                return;
            }
            var catalog = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "store.catalog"))
                .Where(l => !l.StartsWith("#")).Select(l => l.Split('|')).ToDictionary(f => f[0]);
            store = new Store { listener = listener };
            foreach (ProductDefinition d in builder.products)
                store.products.all.Add(new Product
                {
                    definition = d,
                    availableToPurchase = catalog.ContainsKey(d.id),
                    metadata = catalog.TryGetValue(d.id, out string[] f)
                        ? new ProductMetadata { localizedTitle = f[1], localizedPriceString = f[2], localizedDescription = f[3] }
                        : new ProductMetadata { localizedTitle = "", localizedPriceString = "", localizedDescription = "" }
                });
            listener.OnInitialized(store, store);
        }

        /// <summary>For tests only: the store approves a purchase of the product.</summary>
        internal static PurchaseProcessingResult Approve(string productId) =>
            store.listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = store.products.WithID(productId) });
    }
}
