/*
 * Collects Google Play purchase data across several string messages and then hands it to
 * VIPManager. The signature and product ID arrive first and are kept in fields. The verify message
 * then sends the product ID, the signed data and the stored signature as one order. A separate
 * consume message triggers the consume request.
 */
using UnityEngine;

public class GoogleIABMessageReceiver : MonoBehaviour
{
    private string _signature;
    private string _pID;
    private string _orderID;

    public GoogleIABMessageReceiver()
    {
    }

    private void SetSignature(string sig)
    {
        Debug.LogWarning("Google SetSignature: " + sig);
        _signature = sig;
    }

    private void SetProductID(string pID)
    {
        Debug.LogWarning("Google SetProductID: " + pID);
        _pID = pID;
    }

    /// <summary>
    /// Relies on SetSignature and SetProductID having run first; otherwise the fields still hold
    /// null, or values from an earlier purchase, when the order is sent.
    /// </summary>
    private void VerifySignData(string signData)
    {
        Debug.LogWarning("Google Verify: " + signData + " " + _signature);
        Assets.Core.Module<Assets.GameLogic.GameModules.VIPModule.VIPManager>.Instance.SendGooglePlayOrder(_pID, signData, _signature);
    }
    /// <summary>
    /// The message argument is not forwarded; VIPManager receives no product data in this call.
    /// </summary>
    private void ConsumeProduct(string dummy)
    {
        Debug.LogWarning("Google ConsumeProduct: ");
        Assets.Core.Module<Assets.GameLogic.GameModules.VIPModule.VIPManager>.Instance.SendGooglePlayConsume();
    }
}
