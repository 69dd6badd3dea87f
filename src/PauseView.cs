/*
 * Runs the pause panel. ShowPanel freezes time, reapplies the saved control type and the mirror
 * and sound states, shows the current run's stats, and syncs both dropdowns from SetManager. The
 * dropdowns and toggle buttons write back to SetManager and apply each change at once through
 * InputSystem, GameMgr and the car control. HidePanel and the quit and restart handlers re-enable
 * every AudioSource in the scene. Awake also picks the CanvasScaler match mode from the screen's
 * aspect ratio.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PauseView:PanelBase<PauseView>
{
    public Button btnResume;
    public Button btnQuit;
    public Button btnShowSet;
    public Button btnGame1;
    public Button btnGame2;
    public Button btnRestart;
    public Button btnMirrors;
    public Button btnLevel;
    public Button btnRank;
    public Button btnSound;
    public Button btnCloseSet;


    public Text txtMirrors;
    public Text txtSound;
    public Text txtScore;
    public Text txtDistance;
    public Text txtMiss;
    public Text txtHightSpeed;

    public Image imgSound;
    public Image imgMirrors;
    public Image imgSet;
    public Image imgPause;

    public Sprite on;
    public Sprite off;

    public Dropdown dropCamera;
    public Dropdown dropControl;

    AudioSource[] audios;

    public override void Awake()
    {
        base.Awake ();

        // Fresh events replace any listeners already on the dropdowns, so only these handlers run
        // on change. Setting value in ShowPanel to a different number also triggers them.
        Dropdown.DropdownEvent cameraEvt = new Dropdown.DropdownEvent ();
        dropCamera.onValueChanged = cameraEvt;
        dropCamera.onValueChanged.AddListener (DropCameraChange);


        Dropdown.DropdownEvent controlEvt = new Dropdown.DropdownEvent ();
        dropControl.onValueChanged = controlEvt;
        dropControl.onValueChanged.AddListener (DropControlChange);


        RegisterBtn(btnResume,ResumeGame);
        RegisterBtn(btnQuit,OnBtnQuitClick);
        RegisterBtn(btnShowSet,OnBtnShowSetClick);
        RegisterBtn(btnGame1,OnBtnGameClick,1);
        RegisterBtn(btnGame2,OnBtnGameClick,2);
        RegisterBtn(btnRestart,OnBtnRestartClick);
        RegisterBtn(btnMirrors,OnBtnMirrorsClick);
        RegisterBtn(btnSound,OnBtnSoundClick);
        RegisterBtn(btnCloseSet,OnBtnCloseSetClick);


        // The rank and level buttons are optional and are registered only when assigned. They send
        // OverView's per-mode best score.
        if (btnRank) {
            RegisterBtn(btnRank, () => {
                GameManager.ShowLeaderboardsRequested(OverView.Instance.Score(), 1);
            });
        }

        if (btnLevel) {
            RegisterBtn(btnLevel, () => {
                GameManager.ShowAchievementsRequested(OverView.Instance.Score());
            });
        }

        // Reference resolution whose width-to-height ratio is about 1.779.
        float width = 854;
        float height = 480;

        float widthScreen = 0;
        float heightScreen = 0;
        float scale = 0;

        widthScreen = Screen.width;
        heightScreen = Screen.height;

        float wh=width/height;
        float wh2=widthScreen / heightScreen;

        // scale stays 0 unless the screen is narrower than the reference. At 1024x768, wh2 is
        // 1.333 and scale is about 1.334. At 1920x1080, wh2 is 1.778, which is just below 1.779,
        // so scale is set as well.
        if (wh2 < wh) {
            scale=wh / wh2;
        }

        CanvasScaler cs= transform.parent.GetComponent<CanvasScaler> ();

        // Wide screens match height (1), and narrower screens match width (0) so the UI still fits
        // horizontally.
        if (scale == 0) {
            cs.matchWidthOrHeight = 1;
        } else {
            cs.matchWidthOrHeight = 0;
        }
        

    }

    void LoadScene(bool b)
    {
        // true leaves for the garage scene through GameManager.ExitMenu's callback, and false
        // reloads the active scene to restart the run.
        if (b) {
            GameManager.ExitMenu (() => {
                SceneManager.LoadScene (GameMgr.Instance.garageName);
            });
        } else {
            SceneManager.LoadScene (SceneManager.GetActiveScene ().name);
        }
		

    }

    void OnBtnCloseSetClick()
    {
        SoundManager.Instance.PlayAudio("click");
        this.imgSet.gameObject.SetActive(false);
        this.imgPause.gameObject.SetActive(true);
    }

    void OnBtnMirrorsClick()
    {
        SoundManager.Instance.PlayAudio("click");
        // Flips the flag, then updates the label, SetUseMirrors and the icon from the new value.
        // The icon shows only while mirrors are on.
        SetManager.Instance.UseMirrors = !SetManager.Instance.UseMirrors;
        txtMirrors.text = (SetManager.Instance.UseMirrors ? "On" : "Off");
        SetManager.Instance.SetUseMirrors(SetManager.Instance.UseMirrors);
        imgMirrors.sprite = SetManager.Instance.UseMirrors ? on : off;
        imgMirrors.gameObject.SetActive(SetManager.Instance.UseMirrors);
    }

    void OnBtnGameClick(int id)
    {
        SoundManager.Instance.PlayAudio("click");

        switch (id) 
        {
            case 1:
                GameManager.OpenDownload("com.street.racing.car.traffic.speed.obdelin");
                break;
            case 2:
                GameManager.OpenDownload("com.racing.moto.fever.obdelin");
                break;
        }
    }

    void ResumeGame()
    {
        HidePanel();
        
        GameView.Instance.ShowPanel();

        Time.timeScale = 1;
    }

    void OnBtnQuitClick()
    {
        audios = FindObjectsOfType<AudioSource> ();

        foreach (AudioSource audio in audios) 
        {
            audio.enabled = true;
        }

        audios = null;

        // Sounds are re-enabled first, then the scene leaves for the garage.
        LoadScene (true);


    }

    void OnBtnShowSetClick()
    {
        SoundManager.Instance.PlayAudio("click");
        this.imgSet.gameObject.SetActive(true);
        this.imgPause.gameObject.SetActive(false);
    }

    void OnBtnRestartClick()
    {
        SoundManager.Instance.PlayAudio("click");

        audios = FindObjectsOfType<AudioSource> ();

        foreach (AudioSource audio in audios) 
        {
            audio.enabled = true;
        }

        audios = null;

        LoadScene (false);
    }

    void OnBtnSoundClick()
    {
        // Only the flag, the label and the icon change here, and unlike the mirror toggle no apply
        // call follows.
        SetManager.Instance.SoundMute = !SetManager.Instance.SoundMute;
        txtSound.text = SetManager.Instance.SoundMute ? "Off" : "On";
        imgSound.sprite = SetManager.Instance.SoundMute ? off : on;
        imgSound.gameObject.SetActive(!SetManager.Instance.SoundMute);
    }

    //控制设置
    public void SetDefController()
    {
        // Control types 0, 1 and 2 go to SetTiltController, SetButtonController and
        // SetWheelController. Any other value changes nothing.
        switch(SetManager.Instance.ControlType)
        {
            case 0:
                SetTiltController();
                break;
            case 1:
                SetButtonController();
                break;
            case 2:
                SetWheelController();
                break;
        }
    }

    void SetMirrorsAndSound()
    {
        txtMirrors.text = (SetManager.Instance.UseMirrors ? "On" : "Off");
        txtSound.text = SetManager.Instance.SoundMute ? "Off" : "On";
        // imgSound and imgMirrors are optional here, but the two labels are always written.
        if(imgSound)
        {
            imgSound.sprite = SetManager.Instance.SoundMute ? off : on;
            imgSound.gameObject.SetActive(!SetManager.Instance.SoundMute);
        }
        if(imgMirrors)
        {
            imgMirrors.sprite = SetManager.Instance.UseMirrors ? on : off;
            imgMirrors.gameObject.SetActive(SetManager.Instance.UseMirrors);
        }
    }

    void SetTiltController()
    {
        // wheelControl is true only for the wheel type, which uses InputSystem controller index 2.
        GameMgr.Instance.lineCarControl.wheelControl = false;
        InputSystem.Instance.SwitchController(0);
    }

    void SetWheelController()
    {
        GameMgr.Instance.lineCarControl.wheelControl = true;
        InputSystem.Instance.SwitchController(2);
    }

    void SetButtonController()
    {
        GameMgr.Instance.lineCarControl.wheelControl = false;
        InputSystem.Instance.SwitchController(1);
    }

    public void ShowPanel()
    {
        this.UIGameObject.SetActive(true);

        // Freezes time while paused. ResumeGame sets it back to 1.
        Time.timeScale = 0;

        SetDefController();

        SetMirrorsAndSound();

        UpdatePauseInfo(GameMgr.Instance.score,GameMgr.Instance.distance,GameMgr.Instance.miss, GameMgr.Instance.highSpeedAll);

        // Dropdown values are set after the controller has already been applied. A changed value
        // fires DropCameraChange and DropControlChange, which apply the same settings again.
        this.dropCamera.value = SetManager.Instance.CameraType;
        this.dropControl.value = SetManager.Instance.ControlType;

    }

    public void HidePanel()
    {
        this.UIGameObject.SetActive(false);

        // Re-enables every AudioSource in the scene and calls Play on looping ones, which restarts
        // those sounds from the beginning.
        audios = FindObjectsOfType<AudioSource> ();

        foreach (AudioSource audio in audios) 
        {
            audio.enabled = true;

            if (audio.loop) 
            {
                audio.Play ();
            }

        }

        audios = null;

    }

    //转换控制类型
    public void DropControlChange(int i)
    {
        SetManager.Instance.ControlType = i;

        SetDefController();

    }

    public void DropCameraChange(int i)
    {
        SetManager.Instance.CameraType = i;

        // Indices 0-3 each call SetCameraParent with the same index. Any other index skips the
        // call but is still stored below.
        switch(i)
        {
            case 0:
            GameMgr.Instance.SetCameraParent(0);
            break;
            case 1:
            GameMgr.Instance.SetCameraParent(1);
            break;
            case 2:
            GameMgr.Instance.SetCameraParent(2);
            break;
            case 3:
            GameMgr.Instance.SetCameraParent(3);
            break;
        }

        GameMgr.Instance.currentCameraParentIndex = i;
    }

    public void UpdatePauseInfo(int score,float dis,int miss,float high)
    {
        txtScore.text = score+"";
        // Distance shows one decimal with "KM" appended, so 3.27 gives "3.3KM". Speed is formatted
        // the same way with "SEC" appended.
        txtDistance.text = dis.ToString("0.0") + "KM";
        txtMiss.text = miss + "";
        txtHightSpeed.text = high.ToString("0.0") + "SEC";
    }
}
