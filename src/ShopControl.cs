/*
 * Runs a two-tab shop panel: one tab trades the player's blood balance for soul and the other
 * starts in-app purchases of blood. setSoulStore and setBloodStore show one store root, hide the
 * other, and highlight the chosen tab's button while dimming the other. Each soul purchase changes
 * the DataManager balances, tells receiver to refresh the coin display, saves, plays a sound and
 * then starts a slot-0 save. receiver comes from the inspector or setReceiver, and it must be set
 * before close or any soul purchase, because both send messages to it.
 */
using UnityEngine;

public class ShopControl : MonoBehaviour
{
    public GameObject receiver;
    public GameObject soulStoreRoot;
    public GameObject bloodStoreRoot;

    public UISprite btnSoulBack;
    public UISprite btnSoulIcon;
    public UILabel btnSoulLabel;
    public UISprite btnBloodBack;
    public UISprite btnBloodIcon;
    public UILabel btnBloodLabel;


    public void setReceiver(GameObject _receiver)
    {
        receiver = _receiver;
    }

    public void setSoulStore()
    {
        soulStoreRoot.SetActive(true);
        bloodStoreRoot.SetActive(false);

        // The active tab is drawn at full white, while the inactive tab's back and icon are dimmed
        // to 0.39 gray and its label to 0.59, so the label stays slightly brighter.
        btnSoulBack.color = new Color(1, 1, 1);
        btnSoulIcon.color = new Color(1,1,1);
        btnSoulLabel.color = new Color(1,1,1);
        btnBloodBack.color = new Color(0.39f,0.39f,0.39f);
        btnBloodIcon.color = new Color(0.39f, 0.39f, 0.39f);
        btnBloodLabel.color = new Color(0.59f, 0.59f, 0.59f);
    }

    public void setBloodStore()
    {
        soulStoreRoot.SetActive(false);
        bloodStoreRoot.SetActive(true);

        btnSoulBack.color = new Color(0.39f, 0.39f, 0.39f);
        btnSoulIcon.color = new Color(0.39f, 0.39f, 0.39f);
        btnSoulLabel.color = new Color(0.59f, 0.59f, 0.59f);
        btnBloodBack.color = new Color(1, 1, 1);
        btnBloodIcon.color = new Color(1,1,1);
        btnBloodLabel.color = new Color(1,1,1);
    }

    public void close()
    {
        receiver.SendMessage("closeShop");
    }

    /// <summary>
    /// Trades at 1000 soul per blood. With 3 blood the check fails and nothing changes; with 12
    /// blood the result is 7 blood and 5000 more soul. The other three soul purchases take the same
    /// steps with 50, 150 and 500.
    /// </summary>
    public void buySoul5()
    {
        if (DataManager.i.TotalBlood >= 5)
        {
            DataManager.i.TotalBlood -= 5;
            DataManager.i.TotalSoul += 5000;
            receiver.SendMessage("reFreshCoinsUI");
            DataManager.i.SaveSoulData();
            SoundControl.i.bonusSoul.Play();

            // 구글 클라우드 해킹 방어 백업
            DataManager.i.GGcEventReceiver = this.gameObject;
            // This object is set as the event receiver and the failed flag is raised before
            // SaveGGCSlot0 is called, so both are in place when that save runs.
            DataManager.i.ReceiveGGCSlot0Failed = true;
            DataManager.i.SaveGGCSlot0();
        }
    }

    public void buySoul50()
    {
        if (DataManager.i.TotalBlood >= 50)
        {
            DataManager.i.TotalBlood -= 50;
            DataManager.i.TotalSoul += 50000;
            receiver.SendMessage("reFreshCoinsUI");
            DataManager.i.SaveSoulData();
            SoundControl.i.bonusSoul.Play();

            // 구글 클라우드 해킹 방어 백업
            DataManager.i.GGcEventReceiver = this.gameObject;
            DataManager.i.ReceiveGGCSlot0Failed = true;
            DataManager.i.SaveGGCSlot0();

        }      
    }

    public void buySoul150()
    {
        if (DataManager.i.TotalBlood >= 150)
        {
            DataManager.i.TotalBlood -= 150;
            DataManager.i.TotalSoul += 150000;
            receiver.SendMessage("reFreshCoinsUI");
            DataManager.i.SaveSoulData();
            SoundControl.i.bonusSoul.Play();

            // 구글 클라우드 해킹 방어 백업
            DataManager.i.GGcEventReceiver = this.gameObject;
            DataManager.i.ReceiveGGCSlot0Failed = true;
            DataManager.i.SaveGGCSlot0();

        }
    }

    public void buySoul500()
    {
        if (DataManager.i.TotalBlood >= 500)
        {
                DataManager.i.TotalBlood -= 500;
                DataManager.i.TotalSoul += 500000;
                receiver.SendMessage("reFreshCoinsUI");
                DataManager.i.SaveSoulData();
                SoundControl.i.bonusSoul.Play();

                // 구글 클라우드 해킹 방어 백업
                DataManager.i.GGcEventReceiver = this.gameObject;
                DataManager.i.ReceiveGGCSlot0Failed = true;
                DataManager.i.SaveGGCSlot0();
        }
    }

    /// <summary>
    /// None of the blood purchases changes a balance here; each only passes an index to
    /// IABControl.i.Purchase, 1 to 4 in the order 5, 50, 150, 500.
    /// </summary>
    public void buyBlood5()
    {
        IABControl.i.Purchase(1);
    }

    public void buyBlood50()
    {
        IABControl.i.Purchase(2);       
    }

    public void buyBlood150()
    {
        IABControl.i.Purchase(3);           
    }

    public void buyBlood500()
    {
        IABControl.i.Purchase(4);       
    }
}
