/*
 * Runs the search screen for the current map and branch. Start clears an emptied fukitu mode,
 * picks the music, shows first-visit help and builds the background and branch tap areas. Each
 * frame it tints the cameras, toggles the fukitu effect, steps a small state machine and refreshes
 * the branch areas. The branch and back buttons change MainStatus.mapBranchID and rebuild the
 * screen by sending HanNekoSet, ToshidenSet and HintObjSet to this GameObject. Going back from
 * branch 0 loads the Map scene instead.
 */
using UnityEngine;

public class MainProductionAdventure : MonoBehaviour
{
    public AudioClip bgmNormal;
    public AudioClip bgmFukitu;
    public AudioClip bgmToshiden;
    public GameObject hanNekoHelpPrefab;
    public GameObject hanNekoAlbumPrefab;
    public Transform backImgObj;
    public Transform backButtonObj;
    public Transform branchArea1;
    public Transform branchArea2;
    public Transform fukituEffectObj;
    public Transform bgCameraObj;
    public Transform headerCameraObj;
    /// <summary>
    /// These hold one atlas per branch (0, 1, 2); LoadAtlas chooses them by map group.
    /// </summary>
    private UIAtlas bgAtlasA;
    private UIAtlas bgAtlasB;
    private UIAtlas bgAtlasC;
    private ColorCorrectionCurves bgCameraCol;
    private ColorCorrectionCurves headerCameraCol;
    /// <summary>
    /// The field starts at Start, the first enum value.
    /// </summary>
    private AdventureState state;

    private void Start()
    {
        // This runs first, so SetBGM below sees the cleared fukitu flag.
        this.FukituForcedRelease();
        this.SetBGM();
        this.CheckFirstUp();
        this.ChangeBackButtonSprite();
        // The atlases must load before ChangeBgSprite, or the sprite would get a null atlas.
        this.LoadAtlas();
        this.ChangeBgSprite();
        this.UpdateBranchArea();
        // CameraColorSet uses these every frame, and Start runs before the first Update.
        this.bgCameraCol = this.bgCameraObj.GetComponent<ColorCorrectionCurves>();
        this.headerCameraCol = this.headerCameraObj.GetComponent<ColorCorrectionCurves>();
        if (MainStatus.toshidenFl)
        {
            // The noise effect is found by object name and enabled only for toshiden mode.
            GameObject.Find("NoiseCamera").GetComponent<NoiseEffect>().enabled = true;
            this.SetMapConfirm();
        }
    }

    private void Update()
    {
        this.CameraColorSet();
        this.CheckFukituMode();
        switch (this.state)
        {
            // Start lasts one frame, so the album check begins on the second frame.
            case AdventureState.Start:
                this.state = AdventureState.Playing;
                break;

            case AdventureState.Playing:
                this.CheckAlbumUp();
                break;

            case AdventureState.LoadScene:
                // Unused assets are released before the Map scene is loaded.
                Resources.UnloadUnusedAssets();
                Application.LoadLevel("Map");
                break;
        }
        // Refreshing every frame keeps the tap areas in step with changes to toshiden state and
        // branch.
        this.UpdateBranchArea();
    }

    private void FukituForcedRelease()
    {
        // All three conditions must hold: an empty gauge, fukitu mode on, and productionActive
        // set.
        if (((MainStatus.fukituGauge <= 0f) && MainStatus.fukituModeFl) && MainStatus.productionActive)
        {
            MainStatus.fukituModeFl = false;
            MainStatus.productionActive = false;
            MainStatus.AllSetHanNekoAppearFl(false);
        }
    }

    private void OnApplicationPause(bool isPause)
    {
        Debug.Log("!!!MainProductionAdventure OnApplicationPause:" + isPause);
        // Each pause or resume passes the flag on to the notification scheduling.
        HanNekoNotification.SetNotification(isPause);
    }

    private void OnApplicationQuit()
    {
        Debug.Log("!!!MainProductionAdventure OnApplicationQuit!!!");
    }

    private void CheckAlbumUp()
    {
        // A missing key reads as 0, so the album opens once after a toshiden ends, and only if any
        // of toshiden counts 0 to 29 is above zero. The flag is saved right away with
        // PlayerPrefs.Save.
        if ((PlayerPrefs.GetInt(SaveData.firstAlbumKey) == 0) && MainStatus.isToshidenEnd)
        {
            bool legendCaught = false;
            for (int i = 0; i < 30; i++)
            {
                if (PlayerPrefs.GetInt(SaveData.toshidenGetCountKey + i) > 0)
                {
                    legendCaught = true;
                    break;
                }
            }
            if (legendCaught)
            {
                GameObject albumObj = (GameObject)UnityEngine.Object.Instantiate(this.hanNekoAlbumPrefab);
                albumObj.transform.parent = GameObject.Find("TutorialPanel").transform;
                albumObj.transform.localPosition = new Vector3(0f, 0f, 0f);
                albumObj.transform.localScale = new Vector3(1f, 1f, 1f);
                PlayerPrefs.SetInt(SaveData.firstAlbumKey, 1);
                PlayerPrefs.Save();
            }
        }
    }

    private void CheckFirstUp()
    {
        // The flag is set to 1 after the help is shown, so it appears only on the first visit.
        if (PlayerPrefs.GetInt(SaveData.firstTansakuKey) == 0)
        {
            GameObject helpObj = (GameObject)UnityEngine.Object.Instantiate(this.hanNekoHelpPrefab);
            helpObj.transform.parent = GameObject.Find("TutorialPanel").transform;
            helpObj.transform.localPosition = new Vector3(0f, 0f, 0f);
            helpObj.transform.localScale = new Vector3(1f, 1f, 1f);
            PlayerPrefs.SetInt(SaveData.firstTansakuKey, 1);
        }
    }

    private void ChangeBackButtonSprite()
    {
        UISprite sprite = this.backButtonObj.GetComponent<UISprite>();
        // Branch 0 shows the map button, and any other branch shows a return button.
        if (MainStatus.mapBranchID != 0)
        {
            sprite.spriteName = "common_btn_return";
        }
        else
        {
            sprite.spriteName = "search_btn_map";
        }
    }

    private void ChangeBgSprite()
    {
        UISprite sprite = this.backImgObj.GetComponent<UISprite>();
        switch (MainStatus.mapBranchID)
        {
            case 0:
                sprite.atlas = this.bgAtlasA;
                // mapID starts at 1, so map 1 uses element 0.
                sprite.spriteName = MainStatus.mapBgvTextureNameA[MainStatus.mapID - 1];
                break;

            case 1:
                sprite.atlas = this.bgAtlasB;
                sprite.spriteName = MainStatus.mapBgvTextureNameB[MainStatus.mapID - 1];
                break;

            case 2:
                sprite.atlas = this.bgAtlasC;
                sprite.spriteName = MainStatus.mapBgvTextureNameC[MainStatus.mapID - 1];
                break;
        }
    }

    private void CheckFukituMode()
    {
        // The effect shows only in fukitu mode outside toshiden; the activeSelf checks skip
        // repeated SetActive calls.
        if (MainStatus.fukituModeFl && !MainStatus.toshidenFl)
        {
            if (!this.fukituEffectObj.gameObject.activeSelf)
            {
                this.fukituEffectObj.gameObject.SetActive(true);
            }
        }
        else if (this.fukituEffectObj.gameObject.activeSelf)
        {
            this.fukituEffectObj.gameObject.SetActive(false);
        }
    }

    private void CameraColorSet()
    {
        // Toshiden takes priority and turns both cameras grey. Fukitu halves the background's
        // saturation only, and otherwise both cameras stay at full colour.
        if (MainStatus.toshidenFl)
        {
            this.bgCameraCol.saturation = 0f;
            this.headerCameraCol.saturation = 0f;
        }
        else if (MainStatus.fukituModeFl)
        {
            this.bgCameraCol.saturation = 0.5f;
            this.headerCameraCol.saturation = 1f;
        }
        else
        {
            this.bgCameraCol.saturation = 1f;
            this.headerCameraCol.saturation = 1f;
        }
    }

    private void LoadAtlas()
    {
        string str = "Atlas/SearchBG/";
        // Maps come in groups of five: mapID 12 selects the "_3" atlases for all three branches. A
        // mapID outside 1 to 30 leaves the fields unchanged.
        if ((MainStatus.mapID >= 1) && (MainStatus.mapID <= 5))
        {
            this.bgAtlasA = AtlasManager.GetAtlas(str + "search_bgv_1_Atlas");
            this.bgAtlasB = AtlasManager.GetAtlas(str + "search_bgv_b_1_Atlas");
            this.bgAtlasC = AtlasManager.GetAtlas(str + "search_bgv_c_1_Atlas");
        }
        else if ((MainStatus.mapID >= 6) && (MainStatus.mapID <= 10))
        {
            this.bgAtlasA = AtlasManager.GetAtlas(str + "search_bgv_2_Atlas");
            this.bgAtlasB = AtlasManager.GetAtlas(str + "search_bgv_b_2_Atlas");
            this.bgAtlasC = AtlasManager.GetAtlas(str + "search_bgv_c_2_Atlas");
        }
        else if ((MainStatus.mapID >= 11) && (MainStatus.mapID <= 15))
        {
            this.bgAtlasA = AtlasManager.GetAtlas(str + "search_bgv_3_Atlas");
            this.bgAtlasB = AtlasManager.GetAtlas(str + "search_bgv_b_3_Atlas");
            this.bgAtlasC = AtlasManager.GetAtlas(str + "search_bgv_c_3_Atlas");
        }
        else if ((MainStatus.mapID >= 16) && (MainStatus.mapID <= 20))
        {
            this.bgAtlasA = AtlasManager.GetAtlas(str + "search_bgv_4_Atlas");
            this.bgAtlasB = AtlasManager.GetAtlas(str + "search_bgv_b_4_Atlas");
            this.bgAtlasC = AtlasManager.GetAtlas(str + "search_bgv_c_4_Atlas");
        }
        else if ((MainStatus.mapID >= 21) && (MainStatus.mapID <= 25))
        {
            this.bgAtlasA = AtlasManager.GetAtlas(str + "search_bgv_5_Atlas");
            this.bgAtlasB = AtlasManager.GetAtlas(str + "search_bgv_b_5_Atlas");
            this.bgAtlasC = AtlasManager.GetAtlas(str + "search_bgv_c_5_Atlas");
        }
        else if ((MainStatus.mapID >= 26) && (MainStatus.mapID <= 30))
        {
            this.bgAtlasA = AtlasManager.GetAtlas(str + "search_bgv_6_Atlas");
            this.bgAtlasB = AtlasManager.GetAtlas(str + "search_bgv_b_6_Atlas");
            this.bgAtlasC = AtlasManager.GetAtlas(str + "search_bgv_c_6_Atlas");
        }
    }

    public void BackMapScene()
    {
        // This is ignored while productionActive is set. From branch 0 it loads the Map scene
        // through the state machine; from a branch it returns to branch 0 and rebuilds the screen.
        if (!MainStatus.productionActive)
        {
            if (MainStatus.mapBranchID == 0)
            {
                this.state = AdventureState.LoadScene;
            }
            else
            {
                MainStatus.mapBranchID = 0;
                this.ChangeBgSprite();
                this.UpdateBranchArea();
                // SendMessage's default options need a receiver for each name on this GameObject,
                // or Unity logs an error.
                base.transform.SendMessage("HanNekoSet");
                base.transform.SendMessage("ToshidenSet");
                base.transform.SendMessage("HintObjSet");
                this.ChangeBackButtonSprite();
            }
        }
    }

    public void BranchAreaB()
    {
        if (!MainStatus.productionActive)
        {
            // The branch changes only from branch 0; inside a branch the id stays the same, but
            // the screen is still rebuilt.
            if (MainStatus.mapBranchID == 0)
            {
                MainStatus.mapBranchID = 1;
            }
            this.ChangeBgSprite();
            this.UpdateBranchArea();
            base.transform.SendMessage("HanNekoSet");
            base.transform.SendMessage("ToshidenSet");
            base.transform.SendMessage("HintObjSet");
            this.ChangeBackButtonSprite();
            if (MainStatus.toshidenFl)
            {
                // In toshiden mode, visiting a branch marks that map and branch as confirmed.
                this.SetMapConfirm();
            }
        }
    }

    public void BranchAreaC()
    {
        if (!MainStatus.productionActive)
        {
            if (MainStatus.mapBranchID == 0)
            {
                MainStatus.mapBranchID = 2;
            }
            this.ChangeBgSprite();
            this.UpdateBranchArea();
            base.transform.SendMessage("HanNekoSet");
            base.transform.SendMessage("ToshidenSet");
            base.transform.SendMessage("HintObjSet");
            this.ChangeBackButtonSprite();
            if (MainStatus.toshidenFl)
            {
                this.SetMapConfirm();
            }
        }
    }

    private void SetBGM()
    {
        if (MainStatus.toshidenFl)
        {
            // The clip is swapped only when it differs, so music that is already right keeps
            // playing; anything stopped is restarted below.
            if (SoundManager.getInstance().linkAudioSourse.clip != this.bgmToshiden)
            {
                SoundManager.getInstance().AudioChange(this.bgmToshiden, true);
            }
        }
        else if (MainStatus.fukituModeFl)
        {
            if (SoundManager.getInstance().linkAudioSourse.clip != this.bgmFukitu)
            {
                SoundManager.getInstance().AudioChange(this.bgmFukitu, true);
            }
        }
        else if (SoundManager.getInstance().linkAudioSourse.clip != this.bgmNormal)
        {
            SoundManager.getInstance().AudioChange(this.bgmNormal, true);
        }
        if (!SoundManager.getInstance().linkAudioSourse.isPlaying)
        {
            SoundManager.getInstance().linkAudioSourse.Play();
        }
    }

    private void SetMapConfirm()
    {
        foreach (MapConfirm confirm in MainStatus.mapConfirmList)
        {
            // Only the first entry that matches both map and branch is marked.
            if ((confirm.MapId == MainStatus.mapID) && (confirm.MapBranchId == MainStatus.mapBranchID))
            {
                confirm.IsConfirm = true;
                break;
            }
        }
    }

    private void UpdateBranchArea()
    {
        // Both areas are hidden when the current map and branch match the active toshiden's
        // position, unless toshidenDebugFl is set.
        if ((((MainStatus.toshidenFl && (MainStatus.mapID == (int)MainStatus.toshidenPosList[MainStatus.toshidenID, 0])) && (MainStatus.mapBranchID == (int)MainStatus.toshidenPosList[MainStatus.toshidenID, 1])) && !MainStatus.toshidenDebugFl))
        {
            this.branchArea1.gameObject.SetActive(false);
            this.branchArea2.gameObject.SetActive(false);
        }
        else
        {
            // mapBranchAreaPos[map - 1, area, i] holds x, y, width and height. A zero width or
            // height means that area does not exist, and areas show only on branch 0.
            float area1X = MainStatus.mapBranchAreaPos[MainStatus.mapID - 1, 0, 0];
            float area1Y = MainStatus.mapBranchAreaPos[MainStatus.mapID - 1, 0, 1];
            float area1Width = MainStatus.mapBranchAreaPos[MainStatus.mapID - 1, 0, 2];
            float area1Height = MainStatus.mapBranchAreaPos[MainStatus.mapID - 1, 0, 3];
            if (((area1Width != 0f) && (area1Height != 0f)) && (MainStatus.mapBranchID == 0))
            {
                this.branchArea1.gameObject.SetActive(true);
                this.branchArea1.localPosition = new Vector3(area1X, area1Y, this.branchArea1.localPosition.z);
                this.branchArea1.localScale = new Vector3(area1Width, area1Height, this.branchArea1.localScale.z);
            }
            else
            {
                this.branchArea1.gameObject.SetActive(false);
            }
            float area2X = MainStatus.mapBranchAreaPos[MainStatus.mapID - 1, 1, 0];
            float area2Y = MainStatus.mapBranchAreaPos[MainStatus.mapID - 1, 1, 1];
            float area2Width = MainStatus.mapBranchAreaPos[MainStatus.mapID - 1, 1, 2];
            float area2Height = MainStatus.mapBranchAreaPos[MainStatus.mapID - 1, 1, 3];
            if (((area2Width != 0f) && (area2Height != 0f)) && (MainStatus.mapBranchID == 0))
            {
                this.branchArea2.gameObject.SetActive(true);
                this.branchArea2.localPosition = new Vector3(area2X, area2Y, this.branchArea2.localPosition.z);
                this.branchArea2.localScale = new Vector3(area2Width, area2Height, this.branchArea2.localScale.z);
            }
            else
            {
                this.branchArea2.gameObject.SetActive(false);
            }
        }
    }

    private enum AdventureState
    {
        Start,
        Playing,
        LoadScene
    }
}
