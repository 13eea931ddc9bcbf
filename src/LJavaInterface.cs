/*
 * Receives payment result codes as text and forwards them, as integers, to the subscribed game
 * handlers.
 */
using UnityEngine;

public class LJavaInterface : MonoBehaviour
{
    public static LJavaInterface self;
    private OnPayHandleResult onPayResultHandle;

    public event OnPayHandleResult OnPayResultHandle
    {
        add { onPayResultHandle += value; }
        remove { onPayResultHandle -= value; }
    }

    internal void testSuccess(int chargeId)
    {
        SendMessage("handleResult", "1", SendMessageOptions.DontRequireReceiver);
    }

    void Awake()
    {
        // Holds the last awakened instance, which is kept across scene loads.
        self = this;
        DontDestroyOnLoad(gameObject);
    }

    public void handleResult(string result)
    {
        int resultCode = -1;
        // Text that is not an integer yields 0, because TryParse overwrites the -1; the two extra
        // arguments are always -1.
        int.TryParse(result, out resultCode);
        Debug.Log("handleResult|||||||||||||||| : " + result + "__" + resultCode + "__" + onPayResultHandle);
        if (onPayResultHandle != null)
        {
            onPayResultHandle(resultCode, -1, -1);
        }
    }
}
