/*
 * Acknowledges Google Play in-app purchases so they are not left unacknowledged. AcknowledgeAll
 * returns at once for the Amazon store build. Otherwise it lazily creates one shared listener
 * instance, builds a billing client with pending purchases enabled and that instance as its
 * listener, and waits for the connection. It then fetches the one-time ("inapp") purchase history
 * and sends an acknowledge request for every record's token, logging each response.
 * Purchase-update callbacks reuse the same static client to acknowledge new completed purchases.
 * The connection-state callbacks only log.
 */
using System;
using System.Collections.Generic;
using Microsoft.AppCenter.Analytics;
using Claunia.PropertyList;
using Xamarin.Essentials;

namespace BriroVia
{
    public class PurchaseAcknowledger : Java.Lang.Object, Android.BillingClient.Api.IPurchasesUpdatedListener, Android.BillingClient.Api.IBillingClientStateListener
    {
        /// <summary>
        /// Shared by every instance and replaced on each AcknowledgeAll call, so Ack always uses
        /// the most recently built client; it stays null until AcknowledgeAll has run.
        /// </summary>
        static Android.BillingClient.Api.BillingClient client;
        static PurchaseAcknowledger singleton;

        void Android.BillingClient.Api.IPurchasesUpdatedListener.OnPurchasesUpdated(Android.BillingClient.Api.BillingResult p0, IList<Android.BillingClient.Api.Purchase> p1)
        {
            Utils.Log("OnPurchasesUpdated");
            // A null purchase list means nothing to process, so the callback returns without
            // acting.
            if (p1 == null)
                return;
            foreach (var purchase in p1)
            {
                // Only completed purchases still awaiting acknowledgement are sent; pending or
                // already acknowledged ones are skipped.
                if (purchase.PurchaseState == Android.BillingClient.Api.PurchaseState.Purchased && purchase.IsAcknowledged == false)
                {
                    Ack(purchase);
                }
            }
        }

        /// <summary>
        /// Sends the acknowledge request without awaiting it; exceptions thrown while building or
        /// starting the request are caught and discarded.
        /// </summary>
        void Ack(Android.BillingClient.Api.Purchase p)
        {
            try
            {
                Utils.Log("acknowledging " + p.ToString());
                client.AcknowledgePurchaseAsync(Android.BillingClient.Api.AcknowledgePurchaseParams.NewBuilder().SetPurchaseToken(p.PurchaseToken).Build());
            } catch (Exception)
            {

            }
        }

        /// <summary>
        /// Being async void, callers cannot await it. Each of its two stages catches its own
        /// exceptions and logs them instead of letting them escape.
        /// </summary>
        public static async void AcknowledgeAll()
        {
		    if (DHHouse.AmazonStore)
			    return;

            // Created only once and then reused as the listener for every client built later.
            if (singleton == null)
            {
                singleton = new PurchaseAcknowledger();
            }

            try
            {
                client = Android.BillingClient.Api.BillingClient.NewBuilder(DHHouse.Activity).EnablePendingPurchases().SetListener(singleton).Build();

                if (client == null)
                {
                    return;
                }

                // The connection must be established before the history query below is issued, so
                // the query waits on this.
                await client.StartConnectionAsync();
            } catch (Exception e)
            {
                Utils.Log("AckError1: " + e.Message);
                return;
            }

            try
            {
                Android.BillingClient.Api.QueryPurchaseHistoryResult history;
                history = await client.QueryPurchaseHistoryAsync("inapp");
                // A null result ends the run quietly, with no acknowledgements sent.
                if (history == null)
                {
                    return;
                }
                // Every history record gets a request, whatever its acknowledged state. The
                // response code is only logged and never acted on.
                foreach(var record in history.PurchaseHistoryRecords)
                {
                    Utils.Log("Acknowledge " + record.ToString());
                    var result = await client.AcknowledgePurchaseAsync(Android.BillingClient.Api.AcknowledgePurchaseParams.NewBuilder().SetPurchaseToken(record.PurchaseToken).Build());

                    Utils.Log("AckResponse: " + result.ResponseCode);
                    Utils.Log("AckDebug: " + result.DebugMessage);
                }
            } catch (Exception e)
            {
                Utils.Log("AckError2: " + e.Message);
            }

        }

        void Android.BillingClient.Api.IBillingClientStateListener.OnBillingServiceDisconnected()
        {
            Utils.Log("IBillingClientStateListener.OnBillingServiceDisconnected");
        }

        void Android.BillingClient.Api.IBillingClientStateListener.OnBillingSetupFinished(Android.BillingClient.Api.BillingResult p0)
        {
            Utils.Log("IBillingClientStateListener.OnBillingSetupFinished");
        }

        /// <summary>
        /// Adapts the Java purchase-history callback to a settable .NET delegate. When no handler
        /// is assigned, responses are silently dropped.
        /// </summary>
        internal class InternalPurchaseHistoryResponseListener : Java.Lang.Object, Android.BillingClient.Api.IPurchaseHistoryResponseListener
        {
            public Action<Android.BillingClient.Api.BillingResult, IList<Android.BillingClient.Api.PurchaseHistoryRecord>> PurchaseHistoryResponseHandler
            {
                get;
                set;
            }

            public void OnPurchaseHistoryResponse(Android.BillingClient.Api.BillingResult result, IList<Android.BillingClient.Api.PurchaseHistoryRecord> history)
            {
                PurchaseHistoryResponseHandler?.Invoke(result, history);
            }
        }

    }
}
