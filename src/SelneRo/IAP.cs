/*
 * Bridges Unity IAP to Lua. Lua first registers its callback table and functions, adds product ids
 * and calls Init, which builds the receipt validator and starts asynchronous store initialization
 * with every product registered as consumable. The store then calls back into the IStoreListener
 * methods, and each forwards to the matching Lua function with the registered table as first
 * argument. Purchases are validated on the client, reported to Lua as valid or not, and left
 * pending until ConfirmPendingPurchase is called with the product.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Security;
using LuaInterface;

namespace SelneRo {
    public class IAP : IStoreListener {

        private IStoreController controller;
        private IExtensionProvider extensions;

        private LuaTable lua_obj;
        private LuaFunction lua_callback_OnInitialized;
        private LuaFunction lua_callback_OnInitializeFailed;
        private LuaFunction lua_callback_ProcessPurchase;
        private LuaFunction lua_callback_OnPurchaseFailed;
        private LuaFunction lua_callback_OnValidPurchase;

        private CrossPlatformValidator validator;

        /// <summary>
        /// Product ids queued by AddProduct; only ids added before Init reach the store
        /// configuration.
        /// </summary>
        private List<string> product_define = new List<string>();



        /// <summary>
        /// Must run before any store callback fires, since each callback invokes its stored
        /// function directly.
        /// </summary>
        public void RegisterLuaCallback(LuaTable lua_obj, 
            LuaFunction lua_callback_OnInitialized, 
            LuaFunction lua_callback_OnInitializeFailed,
            LuaFunction lua_callback_ProcessPurchase, 
            LuaFunction lua_callback_OnPurchaseFailed, 
            LuaFunction lua_callback_OnValidPurchase) {

            UnityEngine.Debug.Log("RegisterLuaCallback");
            this.lua_obj = lua_obj;
            this.lua_callback_OnInitialized = lua_callback_OnInitialized;
            this.lua_callback_OnInitializeFailed = lua_callback_OnInitializeFailed;
            this.lua_callback_ProcessPurchase = lua_callback_ProcessPurchase;
            this.lua_callback_OnPurchaseFailed = lua_callback_OnPurchaseFailed;
            this.lua_callback_OnValidPurchase = lua_callback_OnValidPurchase;
        }


        public void AddProduct(string product_name) {
            UnityEngine.Debug.Log("AddProduct " + product_name);
            product_define.Add(product_name);
        }

        public void Init() {
            UnityEngine.Debug.Log("Init");

            // Receipts are checked against the GooglePlayTangle and AppleTangle data and
            // Application.identifier.
            validator = new CrossPlatformValidator(GooglePlayTangle.Data(),
                AppleTangle.Data(),
                Application.identifier);

            var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

            foreach (string v in product_define) {
                builder.AddProduct(v, ProductType.Consumable);
            }

            // Initialization completes later through OnInitialized or OnInitializeFailed.
            UnityPurchasing.Initialize(this, builder);
        }

        public void OnInitialized(IStoreController controller, IExtensionProvider extensions) {
            UnityEngine.Debug.Log("OnInitialized");
            // controller is set only here, so Purchase and ConfirmPendingPurchase depend on a
            // successful initialization first.
            this.controller = controller;
            this.extensions = extensions;
 
            foreach (var product in controller.products.all) {
                UnityEngine.Debug.Log("OnInitialized1 " + product.metadata.localizedPrice);
                UnityEngine.Debug.Log("OnInitialized2 " + product.metadata.localizedPriceString);
                UnityEngine.Debug.Log("OnInitialized3 " + product.metadata.localizedTitle);
                UnityEngine.Debug.Log("OnInitialized4 " + product.metadata.localizedDescription);
            }


            // Lua receives the full product collection, including the localized metadata logged
            // above.
            lua_callback_OnInitialized.Call(new object[]{ lua_obj, controller.products.all });

        }

        public void OnInitializeFailed(InitializationFailureReason error) {
            UnityEngine.Debug.Log("OnInitializeFailed");
            lua_callback_OnInitializeFailed.Call(new object[]{lua_obj, error});
        }

        public void Purchase(string productId) {
            UnityEngine.Debug.Log("OnPurchaseClicked" + productId);
            // InitiatePurchase leads later to ProcessPurchase or OnPurchaseFailed.
            controller.InitiatePurchase(productId);
        }

        public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e) {
            UnityEngine.Debug.Log("ProcessPurchase1 " + e.purchasedProduct.hasReceipt);
            UnityEngine.Debug.Log("ProcessPurchase2 " + (e.purchasedProduct.receipt == null ? 0 : e.purchasedProduct.receipt.Length));
            UnityEngine.Debug.Log("ProcessPurchase4 " + e.purchasedProduct.definition.id);

            // Lua is told about the product before validation runs, and again with the validation
            // result through lua_callback_OnValidPurchase.
            lua_callback_ProcessPurchase.Call(new object[] { lua_obj, e.purchasedProduct});
            return ProcessPurchaseByClient(e);
        }

        public PurchaseProcessingResult ProcessPurchaseByClient(PurchaseEventArgs e) {
            bool send_success = false;

            Debug.Log("PurchaseProcessingResult ProcessPurchaseByClient");

            // Validation runs only on Android, iOS and macOS players; elsewhere send_success stays
            // false and Lua is told the purchase is not valid.
            if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer
                || Application.platform == RuntimePlatform.OSXPlayer) {
                Debug.Log("start try PurchaseProcessingResult ProcessPurchaseByClient");
                try {
                    IPurchaseReceipt[] result = validator.Validate(e.purchasedProduct.receipt);
                    // For informational purposes, we list the receipt(s)
                    Debug.Log("Receipt is valid. Contents:");
                    foreach(IPurchaseReceipt receipt in result) {
                        Debug.Log(receipt.productID);
                        Debug.Log(receipt.purchaseDate);
                        Debug.Log(receipt.transactionID);

                        GooglePlayReceipt google = receipt as GooglePlayReceipt;
                        if (null != google) {
                            Debug.Log(google.purchaseState);
                        }

                        AppleInAppPurchaseReceipt apple = receipt as AppleInAppPurchaseReceipt;
                        if (null != apple) {
                            Debug.Log(apple.originalTransactionIdentifier);
                            Debug.Log(apple.subscriptionExpirationDate);
                            Debug.Log(apple.cancellationDate);
                            Debug.Log(apple.quantity);
                        }
                    }
                    send_success = true;
                    Debug.Log("Receipt is valid. Contents Finish");
                }catch (IAPSecurityException) {
                    Debug.Log("Invalid receipt, not unlocking content");
                    send_success = false;
                }
            }

            if (send_success) {
                Debug.Log("Unlock the appropriate content here.");
                lua_callback_OnValidPurchase.Call(new object[] { lua_obj, true, e.purchasedProduct });
            } else {
                Debug.Log("Invalid receipt, not unlocking content CallBack");
                lua_callback_OnValidPurchase.Call(new object[] { lua_obj, false, e.purchasedProduct });
            }

            // Returning Pending makes Unity IAP keep the transaction open, and deliver it again on
            // later initializations, until ConfirmPendingPurchase hands the product back to the
            // controller.
            return PurchaseProcessingResult.Pending;
        }

        public void ConfirmPendingPurchase(Product product) {
            Debug.Log("ConfirmPendingPurchase " + product);
            controller.ConfirmPendingPurchase(product);
        }
    
        public void OnPurchaseFailed(Product i, PurchaseFailureReason p) {
            // Lua receives the product and the failure reason.
            lua_callback_OnPurchaseFailed.Call(new object[]{lua_obj, i, p});
            UnityEngine.Debug.Log("OnPurchaseFailed: " + p.ToString());
        }

    }
}
