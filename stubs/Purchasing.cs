// Stand-in for Unity IAP (UnityEngine.Purchasing, UnityEngine.Purchasing.Security and the generated GooglePlayTangle/AppleTangle): one local store that answers unpaid unless a test approves.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable, Subscription }

    public enum PurchaseProcessingResult { Complete, Pending }

    public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }

    public enum PurchaseFailureReason { PurchasingUnavailable, ExistingPurchasePending, ProductUnavailable, SignatureInvalid, UserCancelled, PaymentDeclined, DuplicateTransaction, Unknown }

    public interface IPurchasingModule { }

    public interface IExtensionProvider { }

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
        void InitiatePurchase(string productId);
        void ConfirmPendingPurchase(Product product);
    }

    public class ProductDefinition
    {
        public readonly string id;
        public readonly ProductType type;

        public ProductDefinition(string id, ProductType type)
        {
            this.id = id;
            this.type = type;
        }
    }

    /// <summary>
    /// What the store tells of a product. The local store has no catalogue, so these stay empty.
    /// </summary>
    public class ProductMetadata
    {
        public decimal localizedPrice { get { return 0m; } }
        public string localizedPriceString { get { return string.Empty; } }
        public string localizedTitle { get { return string.Empty; } }
        public string localizedDescription { get { return string.Empty; } }
    }

    public class Product
    {
        public ProductDefinition definition { get; private set; }
        public ProductMetadata metadata { get; private set; }
        public string receipt { get; private set; }
        public bool hasReceipt { get { return !string.IsNullOrEmpty(receipt); } }

        public Product(ProductDefinition definition, string receipt)
        {
            this.definition = definition;
            this.metadata = new ProductMetadata();
            this.receipt = receipt;
        }
    }

    public class ProductCollection
    {
        public Product[] all { get; private set; }

        public ProductCollection(Product[] all)
        {
            this.all = all;
        }

        public Product WithID(string id)
        {
            return Array.Find(all, p => p.definition.id == id);
        }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; private set; }

        public PurchaseEventArgs(Product purchasedProduct)
        {
            this.purchasedProduct = purchasedProduct;
        }
    }

    public class StandardPurchasingModule : IPurchasingModule
    {
        private static readonly StandardPurchasingModule instance = new StandardPurchasingModule();

        public static StandardPurchasingModule Instance()
        {
            return instance;
        }
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> products = new List<ProductDefinition>();

        public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest)
        {
            // The modules are ignored here; Unity configures the builder from them.
            return new ConfigurationBuilder();
        }

        /// <summary>
        /// A store product id is unique: a second one with the same id is not added.
        /// </summary>
        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            if (!products.Exists(p => p.id == id))
            {
                products.Add(new ProductDefinition(id, type));
            }
            return this;
        }
    }

    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            if (builder.products.Count == 0)
            {
                listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
                return;
            }
            var products = builder.products.ConvertAll(d => new Product(d, null)).ToArray();
            // The listener is called back before Initialize returns, unlike Unity, which
            // initializes asynchronously and calls back later.
            listener.OnInitialized(new LocalStore(listener, new ProductCollection(products)), new LocalStore.Extensions());
        }
    }

    /// <summary>
    /// The local store. No payment can be made here, so every purchase is declined unless a test
    /// has set Approving; an approved purchase gets a receipt that the store keeps on record.
    /// </summary>
    public class LocalStore : IStoreController
    {
        /// <summary>Set only by a test's own call: the store then approves purchases.</summary>
        public static bool Approving;

        private static readonly Dictionary<string, DateTime> approved_receipts = new Dictionary<string, DateTime>();

        internal class Extensions : IExtensionProvider { }

        private readonly IStoreListener listener;
        private readonly List<Product> pending = new List<Product>();
        private readonly List<Product> confirmed = new List<Product>();

        internal LocalStore(IStoreListener listener, ProductCollection products)
        {
            this.listener = listener;
            this.products = products;
        }

        public ProductCollection products { get; private set; }

        public void InitiatePurchase(string productId)
        {
            Product product = products.WithID(productId);
            if (product == null)
            {
                listener.OnPurchaseFailed(null, PurchaseFailureReason.ProductUnavailable);
                return;
            }
            if (!Approving)
            {
                listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                return;
            }

            // The receipt follows Unity's unified shape with Store, TransactionID and Payload
            // fields, but Payload here holds only the product id, where Unity puts the store's own
            // receipt data. Validate reads the product id back from this field.
            string receipt = "{\"Store\":\"" + StoreName() + "\",\"TransactionID\":\"" + Guid.NewGuid().ToString("N")
                + "\",\"Payload\":\"" + productId + "\"}";
            approved_receipts.Add(receipt, DateTime.UtcNow);
            Product bought = new Product(product.definition, receipt);
            pending.Add(bought);
            // ProcessPurchase, and a Complete confirmation, run inside this InitiatePurchase call
            // before it returns. In Unity the store answers later.
            if (listener.ProcessPurchase(new PurchaseEventArgs(bought)) == PurchaseProcessingResult.Complete)
            {
                ConfirmPendingPurchase(bought);
            }
        }

        public void ConfirmPendingPurchase(Product product)
        {
            if (pending.Remove(product))
            {
                confirmed.Add(product);
            }
        }

        /// <summary>Whether the store approved this receipt, and when.</summary>
        internal static bool Approved(string receipt, out DateTime date)
        {
            date = default(DateTime);
            return receipt != null && approved_receipts.TryGetValue(receipt, out date);
        }

        internal static string StoreName()
        {
            switch (Application.platform)
            {
                case RuntimePlatform.Android: return "GooglePlay";
                case RuntimePlatform.IPhonePlayer:
                case RuntimePlatform.OSXPlayer: return "AppleAppStore";
                default: return "LocalStore";
            }
        }
    }
}

namespace UnityEngine.Purchasing.Security
{
    public class IAPSecurityException : Exception
    {
        public IAPSecurityException(string message) : base(message) { }
    }

    public enum GooglePurchaseState { Purchased, Cancelled, Refunded }

    public interface IPurchaseReceipt
    {
        string productID { get; }
        DateTime purchaseDate { get; }
        string transactionID { get; }
    }

    public class GooglePlayReceipt : IPurchaseReceipt
    {
        public string productID { get; internal set; }
        public DateTime purchaseDate { get; internal set; }
        public string transactionID { get; internal set; }
        public GooglePurchaseState purchaseState { get; internal set; }
    }

    public class AppleInAppPurchaseReceipt : IPurchaseReceipt
    {
        public string productID { get; internal set; }
        public DateTime purchaseDate { get; internal set; }
        public string transactionID { get; internal set; }
        public string originalTransactionIdentifier { get; internal set; }
        public DateTime subscriptionExpirationDate { get; internal set; }
        public DateTime cancellationDate { get; internal set; }
        public int quantity { get; internal set; }
    }

    /// <summary>
    /// Checks a receipt against the local store's record in place of the stores' signatures:
    /// a receipt the store did not approve is refused.
    /// </summary>
    public class CrossPlatformValidator
    {
        /// <summary>
        /// The Google key, the Apple certificate and the bundle id are all ignored here, unlike
        /// Unity, which checks receipt signatures and the bundle id with them. Validate accepts a
        /// receipt only if LocalStore approved it.
        /// </summary>
        public CrossPlatformValidator(byte[] googlePublicKey, byte[] appleRootCert, string appBundleId)
        {
        }

        public IPurchaseReceipt[] Validate(string unityIAPReceipt)
        {
            DateTime date;
            if (!LocalStore.Approved(unityIAPReceipt, out date))
            {
                throw new IAPSecurityException("receipt not approved by the store");
            }
            string store = Field(unityIAPReceipt, "Store");
            string id = Field(unityIAPReceipt, "TransactionID");
            string product = Field(unityIAPReceipt, "Payload");
            if (store == "GooglePlay")
            {
                return new IPurchaseReceipt[] { new GooglePlayReceipt { productID = product, transactionID = id, purchaseDate = date, purchaseState = GooglePurchaseState.Purchased } };
            }
            if (store == "AppleAppStore")
            {
                return new IPurchaseReceipt[] { new AppleInAppPurchaseReceipt { productID = product, transactionID = id, originalTransactionIdentifier = id, purchaseDate = date, quantity = 1 } };
            }
            throw new IAPSecurityException("receipt of an unknown store: " + store);
        }

        private static string Field(string receipt, string name)
        {
            string key = "\"" + name + "\":\"";
            int start = receipt.IndexOf(key, StringComparison.Ordinal) + key.Length;
            return receipt.Substring(start, receipt.IndexOf('"', start) - start);
        }
    }

    /// <summary>The generated Google Play key holder; the key is not part of this project.</summary>
    public static class GooglePlayTangle
    {
        public static byte[] Data()
        {
            return new byte[0];
        }
    }

    /// <summary>The generated Apple root certificate holder; the certificate is not part of this project.</summary>
    public static class AppleTangle
    {
        public static byte[] Data()
        {
            return new byte[0];
        }
    }
}
