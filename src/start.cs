/*
 * Runs at launch to set up banner ads and send the player to the first scene. The serialized
 * fields hold the ad settings edited in the Inspector, and each property reads or writes one of
 * them without checks. Start resets Global.Ads. When Global.GOLD is 0, it creates and enables ads
 * through AdvertisementHandler and marks Global.Ads as 1. It then loads the language scene or the
 * menu scene.
 */
using UnityEngine;

public class start : MonoBehaviour {
    [SerializeField]
    private AdvertisementHandler.AdvSize m_advSize;
    [SerializeField]
    private bool m_isTesting;
    [SerializeField]
    private AdvertisementHandler.LevelOfDebug m_levelOfDebug;
    [SerializeField]
    private string m_publisherId = "YOUR_ADMOB_AD_UNIT_ID";
    [SerializeField]
    private AdvertisementHandler.AdvOrientation m_orientation = AdvertisementHandler.AdvOrientation.HORIZONTAL;
    [SerializeField]
    private AdvertisementHandler.Position m_positionOne = AdvertisementHandler.Position.BOTTOM;
    [SerializeField]
    private AdvertisementHandler.Position m_positionTwo = AdvertisementHandler.Position.CENTER_HORIZONTAL;
    [SerializeField]
    private string m_testDeviceId = "YOUR_TEST_DEVICE_ID";
    [SerializeField]
    private AdvertisementHandler.AnimationInType m_animationInType = AdvertisementHandler.AnimationInType.NO_ANIMATION;
    [SerializeField]
    private AdvertisementHandler.AnimationOutType m_animationOutType = AdvertisementHandler.AnimationOutType.NO_ANIMATION;
    /// <summary>
    /// Start reads the backing fields once. A value set through these properties after that is not
    /// passed to AdvertisementHandler by this class.
    /// </summary>
    public string PublisherId
    {
        get { return m_publisherId; }
        set { m_publisherId = value; }
    }
    public AdvertisementHandler.AdvSize AdvSize
    {
        get { return m_advSize; }
        set { m_advSize = value; }
    }
    public AdvertisementHandler.AdvOrientation Orientation
    {
        get { return m_orientation; }
        set { m_orientation = value; }
    }
    public AdvertisementHandler.Position PositionOne
    {
        get { return m_positionOne; }
        set { m_positionOne = value; }
    }
    public AdvertisementHandler.Position PositionTwo
    {
        get { return m_positionTwo; }
        set { m_positionTwo = value; }
    }
    public bool IsTesting
    {
        get { return m_isTesting; }
        set { m_isTesting = value; }
    }
    public string TestDeviceId
    {
        get { return m_testDeviceId; }
        set { m_testDeviceId = value; }
    }
    public AdvertisementHandler.AnimationInType AnimationInType
    {
        get { return m_animationInType; }
        set { m_animationInType = value; }
    }
    public AdvertisementHandler.AnimationOutType AnimationOutType
    {
        get { return m_animationOutType; }
        set { m_animationOutType = value; }
    }
    public AdvertisementHandler.LevelOfDebug LevelOfDebug
    {
        get { return m_levelOfDebug; }
        set { m_levelOfDebug = value; }
    }
    void Start () {

        //광고만들기
        Global.Ads = 0;
        // Any nonzero GOLD skips ad setup, which leaves Global.Ads at 0, so Ads records whether
        // this run set up ads.
        if(Global.GOLD==0){
            AdvertisementHandler.Instantiate(m_publisherId, m_advSize, m_orientation, m_positionOne, m_positionTwo, m_isTesting, m_testDeviceId, m_animationInType, m_animationOutType, m_levelOfDebug);
            // EnableAds is called only after Instantiate has received the settings.
            AdvertisementHandler.EnableAds();
            Global.Ads = 1;
        }

        // A LANGUAGE of 0 sends the player to the language scene first. Any other value goes
        // straight to the menu.
        if (Global.LANGUAGE == 0)
        {
            Application.LoadLevel("language");
        }else{
            Application.LoadLevel("menu");
        }
    }
	
	// Update is called once per frame
	void Update () {
	}
}
