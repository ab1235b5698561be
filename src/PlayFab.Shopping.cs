/*
 * PlayMaker state actions that wrap PlayFab client shopping calls. Each action's OnEnter builds a
 * request from the current values of its FsmVariable inputs and sends it asynchronously. On
 * success the callback copies response fields into output FsmVariables and calls Finish. On
 * failure it logs, stores the error text and sends errorEvent without finishing. Response
 * dictionaries are split into parallel key and value FsmArrays, and lists of PlayFab model objects
 * are wrapped in WeltaLin.ClientModels ScriptableObject instances so PlayMaker arrays can hold
 * them. The actions share no state; StartPurchase writes the order id that PayForPurchase later
 * sends, so it must succeed first.
 */
using System;
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ClientModels;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// Pays for an order opened by StartPurchase. The state stays active after OnEnter returns, and
    /// the FSM only moves on once the PlayFab callback calls Finish or sends errorEvent.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
    [Tooltip("Selects a payment option for purchase order created via StartPurchase.")]
    public class PVUEActionsClientPayForPurchase : FsmStateAction
    {
        [ActionSection("Request Properties")]
        
        [RequiredField, Tooltip("Purchase order identifier returned from StartPurchase.")]
        public FsmString orderID;
        
        [RequiredField, Tooltip("Payment provider to use to fund the purchase.")]
        public FsmString providerName;
        
        [RequiredField, Tooltip("Currency to use to fund the purchase.")]
        public FsmString currency;
        
        [Tooltip("Payment provider transaction identifier. Required for Facebook Payments.")]
        public FsmString providerTransactionID;
        
        [ActionSection("Response Properties")]
        
        [Tooltip("Purchase order identifier. (Read Only)")]
        public FsmString orderIDResponse;
        
        [Tooltip("Status of the transaction. (Read Only)")]
        public FsmString status;
        
        [Tooltip("Virtual currency cost of the transaction. Key (String) of Key-Value Pair. (Read Only)"), ArrayEditor(VariableType.String)]
        public FsmArray VCAmount_Keys;
        
        [Tooltip("Virtual currency cost of the transaction. Value (Int) of Key-Value Pair. (Read Only)"), ArrayEditor(VariableType.Int)]
        public FsmArray VCAmount_Values;
        
        [Tooltip("Real world currency for the transaction. (Read Only)")]
        public FsmString purchaseCurrency;
        
        [Tooltip("Real world cost of the transaction. (Read Only)")]
        public FsmInt purchasePrice;
        
        [Tooltip("Local credit applied to the transaction (provider specific). (Read Only)")]
        public FsmInt creditApplied;
        
        [Tooltip("Provider used for the transaction. (Read Only)")]
        public FsmString providerData;
        
        [Tooltip("URL to the purchase provider page that details the purchase. (Read Only)")]
        public FsmString purchaseConfirmationPageURL;
        
        [Tooltip("Current virtual currency totals for the user. Key (String) of Key-Value Pair. (Read Only)"), ArrayEditor(VariableType.String)]
        public FsmArray VirtualCurrency_Keys;
        
        [Tooltip("Current virtual currency totals for the user. Value (Int) of Key-Value Pair. (Read Only)"), ArrayEditor(VariableType.Int)]
        public FsmArray VirtualCurrency_Values;
        
        [ActionSection("Miscellaneous Properties")]
        
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;
        
        /// <summary>
        /// Inputs are read once, when the state is entered, so changing the variables while the
        /// call is in flight does not alter the request already sent.
        /// </summary>
        public override void OnEnter()
        {
            PayForPurchaseRequest requests = new PayForPurchaseRequest { OrderId=orderID.Value, ProviderName=providerName.Value, Currency=currency.Value, ProviderTransactionId=providerTransactionID.Value };

            // Both lambdas run later, when PlayFab delivers the response, and write to this
            // action's fields at that point.
            PlayFabClientAPI.PayForPurchase(requests, result => {
               
                orderIDResponse.Value = result.OrderId;
                status.Value = result.Status.ToString();
                // A Dictionary enumerates Keys and Values in matching order, so copying each into
                // its own array keeps pairs aligned; for example, {"GC":100,"SC":5} gives keys
                // ["GC","SC"] and values [100,5].
                VCAmount_Keys.Values = new System.Collections.Generic.List<string>(result.VCAmount.Keys).ToArray();
                System.Collections.Generic.List<int> tempVCAmount = new System.Collections.Generic.List<int>(result.VCAmount.Values);
                // FsmArray.Values is object[], so the ints are boxed one by one into a new array
                // of the same length instead of assigning the int list directly.
                VCAmount_Values.Values = new object[tempVCAmount.Count];
                for (int i = 0; i < tempVCAmount.Count; i++)
                {
                    VCAmount_Values.Values[i] = tempVCAmount[i];
                }
                purchaseCurrency.Value = result.PurchaseCurrency;
                // Convert.ToInt32 throws OverflowException for a value above 2,147,483,647, and
                // that exception would leave the callback before Finish runs.
                purchasePrice.Value = Convert.ToInt32(result.PurchasePrice);
                creditApplied.Value = Convert.ToInt32(result.CreditApplied);
                providerData.Value = result.ProviderData;
                purchaseConfirmationPageURL.Value = result.PurchaseConfirmationPageURL;
                VirtualCurrency_Keys.Values = new System.Collections.Generic.List<string>(result.VirtualCurrency.Keys).ToArray();
                System.Collections.Generic.List<int> tempVCurrency = new System.Collections.Generic.List<int>(result.VirtualCurrency.Values);
                VirtualCurrency_Values.Values = new object[tempVCurrency.Count];
                for (int i = 0; i < tempVCurrency.Count; i++)
                {
                    // The element is already an int here, so the conversion returns it unchanged.
                    VirtualCurrency_Values.Values[i] = Convert.ToInt32(tempVCurrency[i]);
                }
                
                if (log == true)
                {
                    Debug.Log("PVUELog - Paying For Purchase was successful (Client)!");
                }
                
                // Finish is reached only on success. The error branch leaves the action
                // unfinished, so errorEvent needs a transition for the FSM to move on.
                Finish();
            }, errorCall => {
                Debug.Log("PVUELog - There was an error Paying For Purchase (Client)! The error is: '" + errorCall.Error + "'!");
                // Stores the text form of the same error value that the log line above prints.
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }

    /// <summary>
    /// Buys one item with virtual currency and exposes the granted item instances as an array of
    /// wrapper objects.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
    [Tooltip("Buys a single item with virtual currency. You must specify both the virtual currency to use to purchase, as well as what the client believes the price to be. This lets the server fail the purchase if the price has changed.")]
    public class PVUEActionsClientPurchaseItem : FsmStateAction
    {
        [ActionSection("Request Properties")]
        
        [RequiredField, Tooltip("Unique identifier of the item to purchase.")]
        public FsmString itemID;
        
        [RequiredField, Tooltip("Virtual currency to use to purchase the item.")]
        public FsmString virtualCurrency;
        
        [RequiredField, Tooltip("Price the client expects to pay for the item (in case a new catalog or store was uploaded, with new prices).")]
        public FsmInt price;
        
        [Tooltip("Catalog version for the items to be purchased (defaults to most recent version.")]
        public FsmString catalogVersion;
        
        [Tooltip("Store to buy this item through. If not set, prices default to those in the catalog.")]
        public FsmString storeID;
        
        [Tooltip("Unique PlayFab assigned ID for a specific character owned by a user.")]
        public FsmString characterID;
        
        [ActionSection("Response Properties")]
        
        [Tooltip("Details for the items purchased. (Read Only)"), ArrayEditor(typeof(WeltaLin.ClientModels.ItemInstance)), UIHint(UIHint.Variable)]
        public FsmArray items;

        [ActionSection("Miscellaneous Properties")]
        
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;
        
        public override void OnEnter()
        {
            // Optional strings such as catalogVersion, storeID and characterID are forwarded as
            // they are, with no defaulting done here.
            PurchaseItemRequest requests = new PurchaseItemRequest { ItemId=itemID.Value, VirtualCurrency=virtualCurrency.Value, Price=price.Value, CatalogVersion=catalogVersion.Value, StoreId=storeID.Value, CharacterId=characterID.Value };

            PlayFabClientAPI.PurchaseItem(requests, result => {
                
                // One wrapper slot per returned item, so an empty Items list produces a
                // zero-length array.
                WeltaLin.ClientModels.ItemInstance[] tempItemArr = new WeltaLin.ClientModels.ItemInstance[result.Items.Count];
                for (int i = 0; i < result.Items.Count; i++)
                {
                    // CreateInstance is required because its generic constraint only accepts
                    // ScriptableObject types. Each success allocates fresh wrappers rather than
                    // reusing earlier ones.
                    tempItemArr[i] = ScriptableObject.CreateInstance<WeltaLin.ClientModels.ItemInstance>();
                    // The wrapper holds a reference to the PlayFab item object from the response.
                    tempItemArr[i].itemInstance = result.Items[i];
                }
                // Assigns the whole array, so earlier contents are replaced, not appended to.
                items.Values = tempItemArr;
                
                if (log == true)
                {
                    Debug.Log("PVUELog - Purchasing Item was successful (Client)!");
                }
                
                Finish();
            }, errorCall => {
                Debug.Log("PVUELog - There was an error Purchasing Item (Client)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }

    /// <summary>
    /// Redeems a coupon code and exposes the granted items in the same wrapper form that
    /// PurchaseItem uses.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
    [Tooltip("Adds the virtual goods associated with the coupon to the user's inventory. Coupons can be generated via the Promotions->Coupons tab in the PlayFab Game Manager.")]
    public class PVUEActionsClientRedeemCoupon : FsmStateAction
    {
        [ActionSection("Request Properties")]
        
        [RequiredField, Tooltip("Generated coupon code to redeem.")]
        public FsmString couponCode;
        
        [Tooltip("Catalog version of the coupon.")]
        public FsmString catalogVersion;
        
        [ActionSection("Response Properties")]

        [Tooltip("Items granted to the player as a result of redeeming the coupon. (Read Only)"), ArrayEditor(typeof(WeltaLin.ClientModels.ItemInstance)), UIHint(UIHint.Variable)]
        public FsmArray grantedItems;
        
        [ActionSection("Miscellaneous Properties")]
        
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;
        
        public override void OnEnter()
        {
            // Only the code and an optional catalog version are sent; the catalog version may be
            // empty.
            RedeemCouponRequest requests = new RedeemCouponRequest { CouponCode=couponCode.Value, CatalogVersion=catalogVersion.Value };

            PlayFabClientAPI.RedeemCoupon(requests, result => {
                
                // Sized from GrantedItems, so redeeming a coupon that grants nothing yields an
                // empty output array.
                WeltaLin.ClientModels.ItemInstance[] tempItemArr = new WeltaLin.ClientModels.ItemInstance[result.GrantedItems.Count];
                for (int i = 0; i < result.GrantedItems.Count; i++)
                {
                    tempItemArr[i] = ScriptableObject.CreateInstance<WeltaLin.ClientModels.ItemInstance>();
                    tempItemArr[i].itemInstance = result.GrantedItems[i];
                }
                // Replaces grantedItems wholesale, matching the other item-returning actions.
                grantedItems.Values = tempItemArr;
                
                if (log == true)
                {
                    Debug.Log("PVUELog - Redeeming Coupon was successful (Client)!");
                }
                
                Finish();
            }, errorCall => {
                Debug.Log("PVUELog - There was an error Redeeming Coupon (Client)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }

    /// <summary>
    /// Opens a purchase order for a cart of items. It outputs the order id, priced cart contents,
    /// payment options and currency balances; PayForPurchase then sends that order id with a chosen
    /// provider and currency.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
    [Tooltip("Consume uses of a consumable item. When all uses are consumed, it will be removed from the player's inventory.")]
    public class PVUEActionsClientStartPurchase : FsmStateAction
    {
        [ActionSection("Request Properties")]
        
        [RequiredField, Tooltip("Catalog version for the items to be purchased. Defaults to most recent catalog.")]
        public FsmString catalogVersion;
        
        [Tooltip("Store through which to purchase items. If not set, prices will be pulled from the catalog itself.")]
        public FsmString storeID;
        
        [RequiredField, Tooltip("Array of items to purchase."), ArrayEditor(typeof(WeltaLin.ClientModels.ItemPurchaseRequest))]
        public FsmArray items;
        
        [ActionSection("Response Properties")]
        
        [Tooltip("Purchase order identifier.")]
        public FsmString orderID;

        [Tooltip("Array of items to purchase."), ArrayEditor(typeof(WeltaLin.ClientModels.CartItem))]
        public FsmArray contents;

        [Tooltip("Array of items to purchase."), ArrayEditor(typeof(WeltaLin.ClientModels.PaymentOption))]
        public FsmArray paymentOptions;
        
        [Tooltip("Current virtual currency totals for the user. Key in Key-Value pair. (Read Only)"), ArrayEditor(VariableType.String)]
        public FsmArray VirtualCurrencyBalances_Keys;
        
        [Tooltip("Current virtual currency totals for the user. Value in Key-Value pair. (Read Only)"), ArrayEditor(VariableType.Int)]
        public FsmArray VirtualCurrencyBalances_Values;
        
        [ActionSection("Miscellaneous Properties")]
        
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;
        
        public override void OnEnter()
        {
            // The list actually sent in the request. It is built from field-by-field copies, so
            // the request does not share item objects with the wrappers in items.
            System.Collections.Generic.List<ItemPurchaseRequest> itemList = new System.Collections.Generic.List<ItemPurchaseRequest>();
            
            // The as-cast yields null for a mismatched array type, and the Length access on the
            // next line would then throw before any request is sent.
            WeltaLin.ClientModels.ItemPurchaseRequest[] tempArr = items.Values as WeltaLin.ClientModels.ItemPurchaseRequest[];
            ItemPurchaseRequest[] tempItem = new ItemPurchaseRequest[tempArr.Length];
            
            // The first pass unwraps each wrapper's held request into tempItem at the same index;
            // a null wrapper entry throws here.
            for (int i = 0; i < tempItem.Length; i++)
            {
                tempItem[i] = new ItemPurchaseRequest();
                tempItem[i] = tempArr[i].itemPurchaseRequest;
            }
            // The second pass creates a new request per item, so itemList[i] always corresponds to
            // items[i]; for example, three wrappers give three requests in the same order.
            for (int i = 0; i < tempItem.Length; i++)
            {
                itemList.Add(new ItemPurchaseRequest());
                
                ItemPurchaseRequest tempItm = tempItem[i];
                
                itemList[i].ItemId = tempItm.ItemId;
                // Convert.ToUInt32 produces the unsigned quantity stored on the request; a
                // negative signed source value would throw OverflowException.
                itemList[i].Quantity = Convert.ToUInt32(tempItm.Quantity);
                itemList[i].Annotation = tempItm.Annotation;
                
                // A new list is created for each item, so the sent UpgradeFromItems never aliases
                // the wrapper's list.
                System.Collections.Generic.List<string> tempList = new System.Collections.Generic.List<string>();
                // A null UpgradeFromItems list is treated as empty, so the copied list is empty.
                for (int j = 0; tempItm.UpgradeFromItems != null && j < tempItm.UpgradeFromItems.Count; j++)
                {
                    tempList.Add(tempItm.UpgradeFromItems[j]);
                }
                itemList[i].UpgradeFromItems = tempList;
            }
            
            // The copied itemList is passed as Items, and storeID may be empty.
            StartPurchaseRequest requests = new StartPurchaseRequest { CatalogVersion=catalogVersion.Value , StoreId=storeID.Value, Items=itemList };

            PlayFabClientAPI.StartPurchase(requests, result => {
                
                // The order id is written first, so it is set even if a later conversion in this
                // callback throws.
                orderID.Value = result.OrderId;
                
                // Cart contents are wrapped one per entry, in response order.
                WeltaLin.ClientModels.CartItem[] tempItemArr = new WeltaLin.ClientModels.CartItem[result.Contents.Count];
                for (int i = 0; i < result.Contents.Count; i++)
                {
                    tempItemArr[i] = ScriptableObject.CreateInstance<WeltaLin.ClientModels.CartItem>();
                    tempItemArr[i].cartItem = result.Contents[i];
                }
                contents.Values = tempItemArr;
                
                // Payment options are wrapped the same way, replacing the previous paymentOptions
                // array.
                WeltaLin.ClientModels.PaymentOption[] tempArrTw = new WeltaLin.ClientModels.PaymentOption[result.PaymentOptions.Count];
                for (int i = 0; i < result.PaymentOptions.Count; i++)
                {
                    tempArrTw[i] = ScriptableObject.CreateInstance<WeltaLin.ClientModels.PaymentOption>();
                    tempArrTw[i].paymentOption = result.PaymentOptions[i];
                }
                paymentOptions.Values = tempArrTw;
                
                // Keys and values are copied into separate arrays in the dictionary's shared
                // enumeration order, keeping each index paired.
                VirtualCurrencyBalances_Keys.Values = new System.Collections.Generic.List<string>(result.VirtualCurrencyBalances.Keys).ToArray();
                System.Collections.Generic.List<int> tempVCBalance = new System.Collections.Generic.List<int>(result.VirtualCurrencyBalances.Values);
                VirtualCurrencyBalances_Values.Values = new object[tempVCBalance.Count];
                // The bound comes from the dictionary's Values.Count, which equals
                // tempVCBalance.Count because the list was copied from that same collection.
                for (int i = 0; i < result.VirtualCurrencyBalances.Values.Count; i++)
                {
                    VirtualCurrencyBalances_Values.Values[i] = tempVCBalance[i];
                }
                
                if (log == true)
                {
                    Debug.Log("PVUELog - Starting Purchase was successful (Client)!");
                }
                
                Finish();
            }, errorCall => {
                Debug.Log("PVUELog - There was an error Starting Purchase (Client)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }

    /// <summary>
    /// Decrements one virtual currency on the user and reports the resulting change and balance.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
    [Tooltip("Decrements the user's balance of the specified virtual currency by the stated amount.")]
    public class PVUEActionsClientSubtractUserVirtualCurrency : FsmStateAction
    {
        [ActionSection("Request Properties")]
        
        [RequiredField, Tooltip("Name of the virtual currency which is to be decremented.")]
        public FsmString virtualCurrency;
        
        [RequiredField, Tooltip("Amount to be subtracted from the user balance of the specified virtual currency.")]
        public FsmInt amount;
        
        [ActionSection("Response Properties")]

        [Tooltip("User currency was subtracted from. (Read Only)")]
        public FsmString playfabID;
        
        [Tooltip("Name of the virtual currency which was modified. (Read Only)")]
        public FsmString virtualCurrencyModified;
        
        [Tooltip("Amount added or subtracted from the user's virtual currency. Maximum VC balance is Int32 (2,147,483,647). Any increase over this value will be discarded. (Read Only)")]
        public FsmInt balanceChange;
        
        [Tooltip("Balance of the virtual currency after modification. (Read Only)")]
        public FsmInt balance;
        
        [ActionSection("Miscellaneous Properties")]
        
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;
        
        public override void OnEnter()
        {
            SubtractUserVirtualCurrencyRequest requests = new SubtractUserVirtualCurrencyRequest { VirtualCurrency=virtualCurrency.Value, Amount=amount.Value };

            PlayFabClientAPI.SubtractUserVirtualCurrency(requests, result => {
                // Four plain assignments with no conversion; all of them are set before Finish.
                playfabID.Value = result.PlayFabId;
                virtualCurrencyModified.Value = result.VirtualCurrency;
                balanceChange.Value = result.BalanceChange;
                balance.Value = result.Balance;
                
                if (log == true)
                {
                    Debug.Log("PVUELog - Subtracting User Virtual Currency was successful (Client)!");
                }
                
                Finish();
            }, errorCall => {
                Debug.Log("PVUELog - There was an error Subtracting User Virtual Currency (Client)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }

    /// <summary>
    /// Opens a specific container instance, optionally with a key instance, and exposes the granted
    /// items and granted currency.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
    [Tooltip("Opens the specified container, with the specified key (when required), and returns the contents of the opened container. If the container (and key when relevant) are consumable (RemainingUses > 0), their RemainingUses will be decremented, consistent with the operation of ConsumeItem.")]
    public class PVUEActionsClientUnlockContainerInstance : FsmStateAction
    {
        [ActionSection("Request Properties")]
        
        [RequiredField, Tooltip("ItemInstanceId of the container to unlock.")]
        public FsmString containerItemInstanceID;
        
        [Tooltip("Unique PlayFab assigned ID for a specific character owned by a user.")]
        public FsmString characterID;
        
        [Tooltip("ItemInstanceId of the key that will be consumed by unlocking this container. If the container requires a key, this parameter is required.")]
        public FsmString keyItemInstanceID;
        
        [Tooltip("Specifies the catalog version that should be used to determine container contents. If unspecified, uses catalog associated with the item instance.")]
        public FsmString catalogVersion;
        
        [ActionSection("Response Properties")]
        
        [Tooltip("Unique instance identifier of the container unlocked. (Read Only)")]
        public FsmString unlockedItemInstanceID;
        
        [Tooltip("Unique instance identifier of the key used to unlock the container, if applicable. (Read Only)")]
        public FsmString unlockedWithItemInstanceID;
        
        [Tooltip("Items granted to the player as a result of unlocking the container. (Read Only)"), ArrayEditor(typeof(WeltaLin.ClientModels.ItemInstance))]
        public FsmArray grantedItems;
        
        [Tooltip("Virtual currency granted to the player as a result of unlocking the container. Key (String) of Key-Value Pair. (Read Only)"), ArrayEditor(VariableType.String)]
        public FsmArray VirtualCurrency_Keys;
        
        [Tooltip("Virtual currency granted to the player as a result of unlocking the container. Value (Int) of Key-Value Pair. (Read Only)"), ArrayEditor(VariableType.Int)]
        public FsmArray VirtualCurrency_Values;
        
        [ActionSection("Miscellaneous Properties")]
        
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;
        
        public override void OnEnter()
        {
            // All four ids are sent together; empty optional ones are forwarded unchanged.
            UnlockContainerInstanceRequest requests = new UnlockContainerInstanceRequest { ContainerItemInstanceId=containerItemInstanceID.Value, CharacterId=characterID.Value, KeyItemInstanceId=keyItemInstanceID.Value, CatalogVersion=catalogVersion.Value };

            PlayFabClientAPI.UnlockContainerInstance(requests, result => {
                
                unlockedItemInstanceID.Value = result.UnlockedItemInstanceId;
                unlockedWithItemInstanceID.Value = result.UnlockedWithItemInstanceId;
                
                // One wrapper per granted item, so a container with no items gives an empty array.
                WeltaLin.ClientModels.ItemInstance[] tempItemArr = new WeltaLin.ClientModels.ItemInstance[result.GrantedItems.Count];
                for (int i = 0; i < result.GrantedItems.Count; i++)
                {
                    tempItemArr[i] = ScriptableObject.CreateInstance<WeltaLin.ClientModels.ItemInstance>();
                    tempItemArr[i].itemInstance = result.GrantedItems[i];
                }
                grantedItems.Values = tempItemArr;
                
                // The key order matches the value order copied on the next line, which keeps the
                // two output arrays paired by index.
                VirtualCurrency_Keys.Values = new System.Collections.Generic.List<string>(result.VirtualCurrency.Keys).ToArray();
                // Currency amounts in this response are uint, unlike the int dictionaries in the
                // other actions.
                System.Collections.Generic.List<uint> tempVCurrency = new System.Collections.Generic.List<uint>(result.VirtualCurrency.Values);
                VirtualCurrency_Values.Values = new object[tempVCurrency.Count];
                for (int i = 0; i < tempVCurrency.Count; i++)
                {
                    // Convert.ToInt32 maps 500u to 500 but throws OverflowException above
                    // 2,147,483,647. That exception exits the callback, so neither Finish nor
                    // errorEvent runs.
                    VirtualCurrency_Values.Values[i] = Convert.ToInt32(tempVCurrency[i]);
                }
                
                if (log == true)
                {
                    Debug.Log("PVUELog - Unlocking Container Instance was successful (Client)!");
                }
                
                Finish();
            }, errorCall => {
                Debug.Log("PVUELog - There was an error Unlocking Container Instance (Client)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }

    /// <summary>
    /// Opens a container chosen by catalog item id rather than by instance id; otherwise it fills
    /// outputs exactly as UnlockContainerInstance does.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
    [Tooltip("Searches target inventory for an ItemInstance matching the given CatalogItemId, if necessary unlocks it using an appropriate key, and returns the contents of the opened container. If the container (and key when relevant) are consumable (RemainingUses > 0), their RemainingUses will be decremented, consistent with the operation of ConsumeItem.")]
    public class PVUEActionsClientUnlockContainerItem : FsmStateAction
    {
        [ActionSection("Request Properties")]
        
        [RequiredField, Tooltip("Catalog ItemId of the container type to unlock.")]
        public FsmString containerItemID;
        
        [Tooltip("Specifies the catalog version that should be used to determine container contents. If unspecified, uses default/primary catalog.")]
        public FsmString catalogVersion;
        
        [Tooltip("Unique PlayFab assigned ID for a specific character owned by a user")]
        public FsmString characterID;
        
        [ActionSection("Response Properties")]
        
        [Tooltip("Unique instance identifier of the container unlocked. (Read Only)")]
        public FsmString unlockedItemInstanceID;
        
        [Tooltip("Unique instance identifier of the key used to unlock the container, if applicable. (Read Only)")]
        public FsmString unlockedWithItemInstanceID;
        
        [Tooltip("Items granted to the player as a result of unlocking the container. (Read Only)"), ArrayEditor(typeof(WeltaLin.ClientModels.ItemInstance))]
        public FsmArray grantedItems;
        
        [Tooltip("Virtual currency granted to the player as a result of unlocking the container. Key (String) of Key-Value Pair. (Read Only)"), ArrayEditor(VariableType.String)]
        public FsmArray VirtualCurrency_Keys;
        
        [Tooltip("Virtual currency granted to the player as a result of unlocking the container. Value (Int) of Key-Value Pair. (Read Only)"), ArrayEditor(VariableType.Int)]
        public FsmArray VirtualCurrency_Values;
        
        [ActionSection("Miscellaneous Properties")]
        
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;
        
        public override void OnEnter()
        {
            // This request has no key field; only the container catalog id, character id and
            // catalog version are sent.
            UnlockContainerItemRequest requests = new UnlockContainerItemRequest { ContainerItemId=containerItemID.Value, CharacterId=characterID.Value, CatalogVersion=catalogVersion.Value };

            PlayFabClientAPI.UnlockContainerItem(requests, result => {
                
                unlockedItemInstanceID.Value = result.UnlockedItemInstanceId;
                unlockedWithItemInstanceID.Value = result.UnlockedWithItemInstanceId;
                
                // Same wrapping as the instance variant: one new ScriptableObject per granted
                // item.
                WeltaLin.ClientModels.ItemInstance[] tempItemArr = new WeltaLin.ClientModels.ItemInstance[result.GrantedItems.Count];
                for (int i = 0; i < result.GrantedItems.Count; i++)
                {
                    tempItemArr[i] = ScriptableObject.CreateInstance<WeltaLin.ClientModels.ItemInstance>();
                    tempItemArr[i].itemInstance = result.GrantedItems[i];
                }
                grantedItems.Values = tempItemArr;
                
                VirtualCurrency_Keys.Values = new System.Collections.Generic.List<string>(result.VirtualCurrency.Keys).ToArray();
                // The values are uint here as well, so they go through the same checked conversion
                // below.
                System.Collections.Generic.List<uint> tempVCurrency = new System.Collections.Generic.List<uint>(result.VirtualCurrency.Values);
                VirtualCurrency_Values.Values = new object[tempVCurrency.Count];
                for (int i = 0; i < tempVCurrency.Count; i++)
                {
                    // Any amount above 2,147,483,647 throws OverflowException inside the callback
                    // instead of being clamped.
                    VirtualCurrency_Values.Values[i] = Convert.ToInt32(tempVCurrency[i]);
                }
                
                if (log == true)
                {
                    Debug.Log("PVUELog - Unlocking Container Item was successful (Client)!");
                }
                
                // Finish runs only after every output, including both currency arrays, has been
                // written.
                Finish();
            }, errorCall => {
                Debug.Log("PVUELog - There was an error Unlocking Container Item (Client)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
