/*
 * Drives a social panel that shows either a Facebook login view or a friends ranking list, plus
 * Google Play leaderboard and achievement calls. Enabling the panel checks the session: if logged
 * in, OnAuth starts loading user data, and OnUserDataLoaded then loads the user's score. A
 * successful score load switches to the rank view and loads friends, and OnFriendsDataLoaded
 * builds one row per friend. Every failure handler in the chain falls back to the login view. A
 * reward popup is shown only after a login the player asked for, when the reward is still
 * unclaimed.
 */
using UnityEngine;

public class SocialControl : MonoBehaviour
{
    public static SocialControl instance;

    private bool IsAuntifivated = false;

    public GameObject loginRoot;
    public GameObject rankRoot;

    public GameObject rankItem;
    public GameObject uiRankGrid;

    public GameObject popupPannel;
    public GameObject popupRequestFriend;

    public GameObject rewardDesc;
    /// <summary>
    /// Set only by requestFBLogin and cleared by every OnAuth, so the login reward popup is skipped
    /// when an existing session is picked up on enable.
    /// </summary>
    bool hOperatedFBLogin = false;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
    }

    /// <summary>
    /// Registers for DataManager's Facebook events and reruns the session check on each enable, so
    /// the view always matches the current login state.
    /// </summary>
    void OnEnable()
    {
        DataManager.i.FBEventReceiver = this.gameObject;

        OnInit();
    }

    void OnDestroy()
    {
    }

    private void setLoginState()
    {
        loginRoot.SetActive(true);
        rankRoot.SetActive(false);

        // The reward description is shown only until the login reward has been received.
        if (DataManager.i.RcvFBLoginCps == true)
        {
            rewardDesc.SetActive(false);
        }
        else
        {
            rewardDesc.SetActive(true);
        }
    }

    private void setRankState()
    {
        loginRoot.SetActive(false);
        rankRoot.SetActive(true);
        // Old rows and friend data are cleared before the new friends load, so returning to the
        // rank view does not stack rows from an earlier visit.
        removeRankList();

        SPFacebook.instance.removeFriendsData();
        SPFacebook.instance.LoadFriendsInfo(5000);
    }

    #region FB
    public void OnInit()
    {
        if (SPFacebook.instance.IsLoggedIn)
        {
            OnAuth();
        }
        else
        {
            setLoginState();
        }
    }

    public void OnAuth()
    {
        IsAuntifivated = true;

        if(hOperatedFBLogin && !DataManager.i.RcvFBLoginCps)
        {
            MenuControl.i.showRewardPopup(null, PopupReward.RewardType.Reward_FBLogin_Soul, DataManager.i.FbLoginRwVale, "소울 보상", "bonussoul", DataManager.i.FbLoginRwVale + " 소울", "soulbuttin", "보상받기");
        }
        hOperatedFBLogin = false;

        SPFacebook.instance.LoadUserData();
    }

    public void requestFBLogin()
    {
        hOperatedFBLogin = true;
        SPFacebook.instance.Login("email,publish_actions,user_friends");
    }

    public void requestToFriends()
    {
        SPFacebook.instance.AppRequest();
        closePopupRequestFriend();
    }

    public void requestToFriend(string _id)
    {
        // The single id is wrapped in an array because AppRequest takes a list of recipients.
        string[] to = new string[] { _id };
        SPFacebook.instance.AppRequest("Friend DarkCorridor2 is running! Check it out.", to, string.Empty, (string[])null, (int?)null, string.Empty, "Play Friend DarkCorridor2 with me!");
    }

    public void showPopupRequestFriend()
    {
        popupPannel.SetActive(true);
        popupRequestFriend.SetActive(true);
    }

    public void closePopupRequestFriend()
    {
        popupPannel.SetActive(false);
        popupRequestFriend.SetActive(false);
    }

    public void appRequestResult(bool isSuccess)
    {
    }
    #endregion

    private void showLeaderBoard()
    {
        Singleton<GooglePlayManager>.instance.showLeaderBoardById(DataManager.LEADERBOARD_ID);
    }

    private void submitScoreById(int score)
    {
        Singleton<GooglePlayManager>.instance.submitScoreById(DataManager.LEADERBOARD_ID, score);
    }

    #region Facebook
    private void setRanking()
    {
        removeRankList();

        int _rank = 0;
        foreach(FacebookUserInfo data in SPFacebook.instance.friendsRank)
        {
            GameObject go = NGUITools.AddChild(uiRankGrid, rankItem);
            go.SendMessage("setName", data.name);
            go.SendMessage("setRank", data.rank);
            go.SendMessage("setScore", data.score);
            go.SendMessage("setPicture", data.GetProfileUrl(FacebookProfileImageSize.large));
            // Rows are stacked 160 units apart by list position; for example, the third friend
            // sits at y = -320. The rank shown on a row comes from data.rank, not from this
            // position.
            go.transform.localPosition = new Vector3(0, -160 * _rank, 0);
            go.GetComponent<RankItem>().EventReceiver = this.gameObject;
            go.GetComponent<RankItem>().UserID = data.id;

            _rank++;
        }
    }

    private void removeRankList()
    {
        if(uiRankGrid.transform.childCount > 0)
        {
            for(int n = uiRankGrid.transform.childCount - 1; n >= 0; n--)
            {
                Transform child = uiRankGrid.transform.GetChild(n);
                // Each child is detached before it is destroyed. Destroy only takes effect at the
                // end of the frame, and detaching first keeps stale rows from counting as grid
                // children in the meantime. The loop runs from the last child, as detaching
                // shifts the later ones down.
                child.parent = null;
                GameObject.Destroy(child.gameObject);
            }
        }
    }

    #endregion

    private void showAchivmentsUI()
    {
        Singleton<GooglePlayManager>.instance.showAchivmentsUI();
    }

    #region FB_LoadData
    public void OnUserDataLoaded()
    {
        // This object becomes SPFacebook's event receiver before the score load is started.
        SPFacebook.instance.setEventReceiver(this.gameObject);
        SPFacebook.instance.LoadUserScore();
    }

    public void OnUserScoreLoaded(bool isSuccess)
    {
        // A failed score load returns to the login view instead of opening an empty rank view.
        if(isSuccess)
        {
            setRankState();
        }
        else
        {
            setLoginState();
        }
    }

    public void OnUserDataLoadFailed()
    {
        setLoginState();
    }

    public void OnFriendDataLoadFailed()
    {
        setLoginState();
    }

    public void OnFriendsDataLoaded()
    {
        setRanking();
    }
    #endregion

    #region FB_Post
    public void OnPost()
    {
    }

    public void OnPostFailed()
    {
        setLoginState();
    }
    #endregion

    public void OnFocusChanged(CEvent e)
    {
        // e.data must hold a bool or the cast throws. Losing focus freezes scaled time at 0, and
        // regaining it sets 1, overwriting any other timeScale in use.
        var _f = (bool)e.data;

        if(_f == false)
        {
            Time.timeScale = 0;
        }
        else
        {
            Time.timeScale = 1;
        }
    }

    # region Reward

    public void receivedSoul(int rewardValue)
    {
        MenuControl.i.receivedSoul(rewardValue);
    }

    public void receivedRewardFBReqFriend()
    {

    }
    #endregion
    
}
