/*
 * Sells gold packs and permanent unlocks through the Android billing plugin's singleton, keeping
 * all its own state in static fields. init attaches static handlers to the plugin's events and
 * loads the store. A successful setup requests product details, and when those arrive the code
 * restores owned items, marks the manager ready and passes a list of PRODUCT entries to IAPTmp. A
 * bought gold SKU is consumed at once, and gold is added only when the consume callback succeeds.
 * A bought unlock SKU sets its PlayerData flags and saves them instead.
 */
using System.Collections.Generic;
using UnityEngine;

public class IAPManager : MonoBehaviour {

    /// <summary>
    /// These IDs are matched against purchase.SKU in the switch statements below; a successful
    /// purchase of any other SKU shows the success dialog but changes no game data.
    /// </summary>
    public const string ANDROID_TEST_PURCHASED = "android.test.purchased";
    public const string GOLD1K = "trib_gold_1k";
    public const string GOLD5K = "trib_gold_5k";
    public const string GOLD15K = "trib_gold_15k";
    public const string GOLD30K = "trib_gold_30k";
    public const string GOLD100K = "trib_gold_100k";
    public const string ARCHER = "trib_golden_archer";
    public const string SPEARMAN = "trib_black_spearman";
    public const string TOWER = "trib_crystal_tower";
    public const string MAP = "trib_unlock_stages";
    public const string ADVERT = "trib_no_adverts";

    public const string ANDROID_TEST_CANCELED = "android.test.canceled";
    public const string ANDROID_TEST_REFUNDED = "android.test.refunded";
    public const string ANDROID_TEST_ITEM_UNAVAILABLE = "android.test.item_unavailable";

    



    private static Dictionary<string, int> cdID;
    private static Dictionary<string, int> cdPrice;
    /// <summary>
    /// Becomes true only in OnRetrieveProductsFinised after a successful product-details load, and
    /// nothing here sets it back to false.
    /// </summary>
    private static bool _isInited = false;

    public static void init(){
        SA_Singleton<AndroidInAppPurchaseManager>.Instance.AddProduct(ANDROID_TEST_PURCHASED);
        SA_Singleton<AndroidInAppPurchaseManager>.Instance.AddProduct(ANDROID_TEST_CANCELED);
        SA_Singleton<AndroidInAppPurchaseManager>.Instance.AddProduct(ANDROID_TEST_REFUNDED);
        SA_Singleton<AndroidInAppPurchaseManager>.Instance.AddProduct(ANDROID_TEST_ITEM_UNAVAILABLE);
   

        // Handlers are attached before LoadStore so the setup-finished event reaches
        // OnBillingConnected; every call of init adds these handlers again, so two calls would run
        // each handler twice per event.
        AndroidInAppPurchaseManager.ActionProductPurchased += OnProductPurchased;
        AndroidInAppPurchaseManager.ActionProductConsumed += OnProductConsumed;
        AndroidInAppPurchaseManager.ActionBillingSetupFinished += OnBillingConnected;
        SA_Singleton<AndroidInAppPurchaseManager>.Instance.LoadStore();

      
    }

    /// <summary>
    /// The result comes back later through OnProductPurchased, not as a return value.
    /// </summary>
    public static void purchase(string SKU){
        SA_Singleton<AndroidInAppPurchaseManager>.Instance.Purchase(SKU);
    }

    /// <summary>
    /// The consume result arrives through OnProductConsumed, which is the only place gold is
    /// credited.
    /// </summary>
    public static void consume(string SKU){
        SA_Singleton<AndroidInAppPurchaseManager>.Instance.Consume(SKU);
    }

    /// <summary>
    /// Stays false until both the store setup and the product-details request have succeeded.
    /// </summary>
    public static bool isInited{
        get{return _isInited;}
    }


    /// <summary>
    /// Runs only after a successful purchase. Gold SKUs are consumed right away so they can be
    /// bought again, and their gold is added later in OnProcessingConsumeProduct. Unlock SKUs set
    /// both the bool flag and the int flag to 1, then call SaveBools, call CheckLastVersion and
    /// show a confirmation.
    /// </summary>
    private static void OnProcessingPurchasedProduct(GooglePurchaseTemplate purchase) {
        switch(purchase.SKU)
        {
            case GOLD1K:
            consume(GOLD1K);
            break;

            case GOLD5K:
            consume(GOLD5K);
            break;

            case GOLD15K:
            consume(GOLD15K);
            break;

            case GOLD30K:
            consume(GOLD30K);
            break;

            case GOLD100K:
            consume(GOLD100K);
            break;

            case ARCHER:
            PlayerData._MicroArcher=true;
            PlayerData._MicroArcherInt=1;
            SaveAndLoad.SaveBools();
            SaveAndLoad.CheckLastVersion();
            AndroidMessage.Create("Golden Archer", "Item bought");
            break;

            case SPEARMAN:
            PlayerData._MicroSpear=true;
            PlayerData._MicroSpearInt=1;
            SaveAndLoad.SaveBools();
            SaveAndLoad.CheckLastVersion();
            AndroidMessage.Create("Black Spearman", "Item bought");
            break;

            case TOWER:
            PlayerData._MicroTower=true;
            PlayerData._MicroTowerInt=1;
            SaveAndLoad.SaveBools();
            SaveAndLoad.CheckLastVersion();
            AndroidMessage.Create("Crystal Tower", "Item bought");
            break;

            case MAP:
            PlayerData._MicroMap=true;
            PlayerData._MicroMapInt=1;
            SaveAndLoad.SaveBools();
            SaveAndLoad.CheckLastVersion();
            AndroidMessage.Create("Campaign Missions", "Item bought");
            break;

            case ADVERT:
            PlayerData._MicroAdvert=true;
            PlayerData._MicroAdvertInt=1;
            SaveAndLoad.SaveBools();
            SaveAndLoad.CheckLastVersion();
            AndroidMessage.Create("Advertisements", "Item bought");
            break;

        }
    }

    /// <summary>
    /// Credits gold once the store confirms consumption. For GOLD5K, a total of 1200 becomes 6200
    /// and CheckLastVersion runs. myActualGold is then overwritten with the value LoadGold returns,
    /// so the total kept is whatever LoadGold reports at that point.
    /// </summary>
    private static void OnProcessingConsumeProduct(GooglePurchaseTemplate purchase) {
        switch(purchase.SKU)
        {
            case GOLD1K:
            SaveAndLoad.LoadGold();
            PlayerData.myActualGold += 1000;
            SaveAndLoad.CheckLastVersion();
            PlayerData.myActualGold = SaveAndLoad.LoadGold();
            break;

            case GOLD5K:
            SaveAndLoad.LoadGold();
            PlayerData.myActualGold += 5000;
            SaveAndLoad.CheckLastVersion();
            PlayerData.myActualGold = SaveAndLoad.LoadGold();
            break;

            case GOLD15K:
            SaveAndLoad.LoadGold();
            PlayerData.myActualGold += 15000;
            SaveAndLoad.CheckLastVersion();
            PlayerData.myActualGold = SaveAndLoad.LoadGold();
            break;

            case GOLD30K:
            SaveAndLoad.LoadGold();
            PlayerData.myActualGold += 30000;
            SaveAndLoad.CheckLastVersion();
            PlayerData.myActualGold = SaveAndLoad.LoadGold();
            break;

            case GOLD100K:
            SaveAndLoad.LoadGold();
            PlayerData.myActualGold += 100000;
            SaveAndLoad.CheckLastVersion();
            PlayerData.myActualGold = SaveAndLoad.LoadGold();
            break;
        }
    }




    /// <summary>
    /// Both outcomes show a dialog, and only a success goes on to apply the item.
    /// </summary>
    private static void OnProductPurchased(BillingResult result) {
        if(result.isSuccess) {
            AndroidMessage.Create("Product Purchased", "Item is succesfully bought");
            OnProcessingPurchasedProduct(result.purchase);
         } else {
            AndroidMessage.Create("Product Purchase Failed", "Can't purchase product");
             
         }
    }

    /// <summary>
    /// When a consume fails the gold is not credited; UpdateStoreData consumes still-owned gold
    /// SKUs again on the next successful store load.
    /// </summary>
    private static void OnProductConsumed(BillingResult result) {
        if(result.isSuccess) {
            AndroidMessage.Create("Product Consumed", "Item is succesfully consumed");
            OnProcessingConsumeProduct(result.purchase);
         } else {
            AndroidMessage.Create("Product Consume Failed", "Can't consume product");
         }
    }

    //when connection finished 
    private static void OnBillingConnected(BillingResult result) {
        // Detaches first so that a later setup event does not request product details again.
        AndroidInAppPurchaseManager.ActionBillingSetupFinished -= OnBillingConnected;

        if(result.isSuccess) {
            
            // Completion of this request is handled by OnRetrieveProductsFinised.
            SA_Singleton<AndroidInAppPurchaseManager>.Instance.RetrieveProducDetails();
            AndroidInAppPurchaseManager.ActionRetrieveProducsFinished += OnRetrieveProductsFinised;
        }
    }
    //when information is completed
    private static void OnRetrieveProductsFinised(BillingResult result) {
        // Detaches itself so that only one completion is processed for this request.
        AndroidInAppPurchaseManager.ActionRetrieveProducsFinished -= OnRetrieveProductsFinised;

        if(result.isSuccess) {
            List<PRODUCT> productS = new List<PRODUCT>();
            // Owned items are restored before _isInited turns true and before the product list is
            // handed out.
            UpdateStoreData();
            _isInited = true;

            // Copies each plugin product's SKU, title, description and localized price into a
            // PRODUCT for the UI.
            foreach(GoogleProductTemplate product in SA_Singleton<AndroidInAppPurchaseManager>.Instance.Inventory.Products){
        
                Debug.Log(product.Title);
                Debug.Log(product.OriginalJson);

                PRODUCT tempProduct = new PRODUCT();
                tempProduct.id = product.SKU;
                tempProduct.title = product.Title;
                tempProduct.description = product.Description;
                tempProduct.price = product.LocalizedPrice;

                productS.Add(tempProduct);
            }

            // If no IAPTmp instance exists yet, the list is not stored anywhere and is discarded.
            if(IAPTmp.instance != null) {
                IAPTmp.instance.AllProductsLoaded(productS);
            }

        } else {
           
        }


    }

    

    /// <summary>
    /// Reconciles the plugin inventory with local data after a load. Gold SKUs that are still owned
    /// are consumed, which credits their gold through OnProcessingConsumeProduct. Owned unlocks set
    /// only their bool flag and call SaveBools; they skip the int flags and CheckLastVersion that a
    /// fresh purchase applies.
    /// </summary>
    private static void UpdateStoreData(){
        foreach(GoogleProductTemplate template in SA_Singleton<AndroidInAppPurchaseManager>.Instance.Inventory.Products){
        }


        if(SA_Singleton<AndroidInAppPurchaseManager>.Instance.Inventory.IsProductPurchased(GOLD1K)){

            consume(GOLD1K);
        } 

        if(SA_Singleton<AndroidInAppPurchaseManager>.Instance.Inventory.IsProductPurchased(GOLD5K)){

            consume(GOLD5K);
        } 

        if(SA_Singleton<AndroidInAppPurchaseManager>.Instance.Inventory.IsProductPurchased(GOLD15K)){

            consume(GOLD15K);
        } 

        if(SA_Singleton<AndroidInAppPurchaseManager>.Instance.Inventory.IsProductPurchased(GOLD30K)){

            consume(GOLD30K);
        } 

        if(SA_Singleton<AndroidInAppPurchaseManager>.Instance.Inventory.IsProductPurchased(GOLD100K)){

            consume(GOLD100K);
        } 

        if(SA_Singleton<AndroidInAppPurchaseManager>.Instance.Inventory.IsProductPurchased(MAP)){

            PlayerData._MicroMap=true;
            AndroidMessage.Create("Campaign Missions", "This item is bought already");
            SaveAndLoad.SaveBools();
        } 
        if(SA_Singleton<AndroidInAppPurchaseManager>.Instance.Inventory.IsProductPurchased(TOWER)){

            PlayerData._MicroTower=true;
            AndroidMessage.Create("Crystal Tower", "This item is bought already");
            SaveAndLoad.SaveBools();
        } 
        if(SA_Singleton<AndroidInAppPurchaseManager>.Instance.Inventory.IsProductPurchased(ARCHER)){

          
            PlayerData._MicroArcher=true;
            AndroidMessage.Create("Golden Archer", "This item is bought already");
            SaveAndLoad.SaveBools();
        } 
        if(SA_Singleton<AndroidInAppPurchaseManager>.Instance.Inventory.IsProductPurchased(SPEARMAN)){
            PlayerData._MicroSpear=true;
            AndroidMessage.Create("Black Spearman", "This item is bought already");
            SaveAndLoad.SaveBools();
        } 
        // The advert unlock is restored without a dialog, unlike the other unlocks.
        if(SA_Singleton<AndroidInAppPurchaseManager>.Instance.Inventory.IsProductPurchased(ADVERT)){

            PlayerData._MicroAdvert=true;
            SaveAndLoad.SaveBools();
        } 

    }

}
