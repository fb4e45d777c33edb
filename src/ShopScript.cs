/*
 * Runs a shop screen. On Awake it wires the return button and every button under packsPanel, hides
 * the rate button once the app is rated, and clears the bonus text when no rating bonus applies. A
 * pack click is turned into that button's index among packsPanel's child buttons, and the index
 * goes to the IabScript found on the object named OpenIABEventManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopScript : MonoBehaviour
{
    public Button returnBtn;
    public GameObject packsPanel;
    public GameObject rateBtnGameObject;
    public Text rateBonusText;

    IabScript mIabScript;

    void Awake()
    {
        mIabScript = GameObject.Find("OpenIABEventManager").GetComponent<IabScript>();
        returnBtn.onClick.AddListener(() => OnReturn());
        Button[] pBtns = packsPanel.GetComponentsInChildren<Button>();
        foreach (Button pack in pBtns)
        {
            // The copy gives each lambda its own button, so a click reports its own pack and not
            // the last one in the loop.
            Button capturedPack = pack;
            capturedPack.onClick.AddListener(() => OnPurchase(capturedPack));
        }
        rateBtnGameObject.SetActive(!DBHandler.instance.rated);
        if (!RamData.bonus4Rate)
            rateBonusText.text = string.Empty;

    }
    // Update is called once per frame
    void Update()
    {
    }

    void OnReturn()
    {
        UIAudioManager.instance.PlayButtonSound();
        Destroy(gameObject);
    }

    void OnPurchase(Button sender)
    {
        UIAudioManager.instance.PlayButtonSound();
        Button[] pBtns = packsPanel.GetComponentsInChildren<Button>();
        // The index follows GetComponentsInChildren order, so reordering or adding buttons under
        // packsPanel changes which product index is bought.
        for (int i = 0; i < pBtns.Length;i++)
            if (sender == pBtns[i])
            {
                mIabScript.Purchase(i);
                break;
            }
    }

    public void RateApp()
    {
        UIAudioManager.instance.PlayButtonSound();
        if (!DBHandler.instance.rated)
        {
            if (RamData.bonus4Rate)
                DBHandler.instance.AddCoin(5000);
            NotificationCenter.DefaultCenter.PostNotification(this, "OnPurchaseDoneNotifycation");
            DBHandler.instance.rated = true;
            Application.OpenURL("market://details?id=com.example.hillclimb");
            rateBtnGameObject.SetActive(false);
        }
    }
}
