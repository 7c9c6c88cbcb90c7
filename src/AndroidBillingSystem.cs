/*
 * Connects the Android in-app purchase plugin to the shared billing callback. Init registers each
 * product, subscribes to plugin events and connects; a successful setup starts product retrieval,
 * and retrieval reports whether each product is owned. A consumable is consumed first and reported
 * only after consumption succeeds, while other products are reported when bought. The setup and
 * retrieval handlers unsubscribe themselves, so each runs once per Init.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class AndroidBillingSystem : IBillingSystem
{
    private Action<string, BillingController.PURCHASE_STATE> m_onPurchaseStateUpdated;
    /// <summary>
    /// Keyed by product id; the handlers look up SKUs here to tell consumables apart, so an SKU not
    /// passed to Init throws on lookup.
    /// </summary>
    private Dictionary<string, BillingProduct> m_products = new Dictionary<string, BillingProduct>();

    public void Init(BillingProduct[] products, Action<string, BillingController.PURCHASE_STATE> onPurchaseStateUpdated)
    {
        m_onPurchaseStateUpdated = onPurchaseStateUpdated;

        foreach (var product in products)
        {
            AndroidInAppPurchaseManager.Client.AddProduct(product.Id);
            // Dictionary.Add throws ArgumentException if two products share an id.
            m_products.Add(product.Id, product);
        }

        // Subscribe to events
        AndroidInAppPurchaseManager.ActionProductPurchased += HandleProductPurchased;
        AndroidInAppPurchaseManager.ActionBillingSetupFinished += HandleBillingSetupFinished;
        AndroidInAppPurchaseManager.ActionRetrieveProducsFinished += HandleProductsRetrieved;
        AndroidInAppPurchaseManager.ActionProductConsumed += HandleProductConsumed;

        // Connect to Google Play Billing
        AndroidInAppPurchaseManager.Client.Connect();
    }

    public void Purchase(string id)
    {
        AndroidInAppPurchaseManager.Client.Purchase(id);
    }

    public string LocalisedProductPrice(string id)
    {
        var product = AndroidInAppPurchaseManager.Client.Inventory.GetProductDetails(id);
        // Falls back to an empty string when the inventory has no details for the id.
        return product != null ? product.LocalizedPrice : string.Empty;
    }
    
    public void RestorePurchases()
    {
    }
    
    #region private methods

    private void HandleProductPurchased(BillingResult result)
    {
        // Unsuccessful results raise no update, so the stored state stays as it was.
        if (result.IsSuccess)
        {
            if (m_products[result.Purchase.SKU].Consumable)
            {
                // Consume the product automatically if it's a consumable
                AndroidInAppPurchaseManager.Client.Consume(result.Purchase.SKU);
            }
            else
            {
                RaiseOnPurchaseStateUpdated(result.Purchase.SKU, BillingController.PURCHASE_STATE.PURCHASED);
            }
        }
    }

    private void HandleProductConsumed(BillingResult result)
    {
        if (result.IsSuccess)
        {
            // Handle the consumption of the product
            RaiseOnPurchaseStateUpdated(result.Purchase.SKU, BillingController.PURCHASE_STATE.PURCHASED);
        }
    }

    private void HandleBillingSetupFinished(BillingResult result)
    {
        // Unsubscribing first keeps a repeated setup event from starting another product
        // retrieval.
        AndroidInAppPurchaseManager.ActionBillingSetupFinished -= HandleBillingSetupFinished;
        
        if (result.IsSuccess)
        {
            AndroidInAppPurchaseManager.Client.RetrieveProducDetails();
        }
    }

    private void HandleProductsRetrieved(BillingResult result)
    {
        AndroidInAppPurchaseManager.ActionRetrieveProducsFinished -= HandleProductsRetrieved;
        
        if (result.IsSuccess)
        {
            foreach (var product in AndroidInAppPurchaseManager.Client.Inventory.Products)
            {
                bool isPurchased = AndroidInAppPurchaseManager.Client.Inventory.IsProductPurchased(product.SKU);
                
                // An owned consumable is consumed here rather than reported; HandleProductConsumed
                // then reports it as PURCHASED.
                if (isPurchased && m_products[product.SKU].Consumable)
                {
                    AndroidInAppPurchaseManager.Client.Consume(product.SKU);
                }
                else
                {
                    // Unowned products, consumables included, are reported as NOT_PURCHASED, and
                    // that overwrites their stored state.
                    BillingController.PURCHASE_STATE purchaseState = isPurchased ? BillingController.PURCHASE_STATE.PURCHASED : BillingController.PURCHASE_STATE.NOT_PURCHASED;
                    RaiseOnPurchaseStateUpdated(product.SKU, purchaseState);
                }
            }
        }
    }

    private void RaiseOnPurchaseStateUpdated(string productId, BillingController.PURCHASE_STATE purchaseState)
    {
        if (m_onPurchaseStateUpdated != null)
        {
            m_onPurchaseStateUpdated.Invoke(productId, purchaseState);
        }
    }
    
    #endregion
}
