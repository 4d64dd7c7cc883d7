using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The archery shot: each shot gets a wind from the level's range, the bow is released, and the
/// arrow's landing reports its score to ArcheryUIHandler. Arrows stay on the board until the
/// level is reset.
/// </summary>
public class GamePlayController : MonoBehaviour
{
    public static GamePlayController Instance;
    public float mf_MinWind, mf_MaxWind;
    public GameObject TargetBoard;
    public GameObject ArrowPrefab;
    public Camera ZoomCamera;
    public float NormalView = 60, ZoomView = 30;
    [HideInInspector] public List<GameObject> OldArrows = new List<GameObject>();
    [HideInInspector] public float WindPower, WindAngle;

    void Awake()
    {
        Instance = this;
    }

    void OnEnable()
    {
        StaticVariables.mb_IsArrowMoving = false;
        Invoke("NextShot", 0.5f);
    }

    /// <summary>Sets the next shot's wind and shows the aim point.</summary>
    public void NextShot()
    {
        WindPower = Random.Range(mf_MinWind, mf_MaxWind);
        WindAngle = Random.Range(0f, 360f);
        ArcheryUIHandler.Instance.SetWindEffect(WindPower, WindAngle);
        ArcheryUIHandler.Instance.ActivateArrowPoint();
    }

    /// <summary>The bow is released; targets hold still while the arrow flies.</summary>
    public void Shoot()
    {
        if (StaticVariables.mb_IsArrowMoving || StaticVariables.mGameState != eGameState.GamePlay)
        {
            return;
        }
        StaticVariables.mb_IsArrowMoving = true;
        ArcheryUIHandler.Instance.DeactivateUI();
        ArcheryUIHandler.Instance.DeactivateArrowPoint();
    }

    /// <summary>Where the arrow landed: its score, 0 for a miss.</summary>
    public void OnArrowHit(int score)
    {
        if (!StaticVariables.mb_IsArrowMoving)
        {
            return;
        }
        StaticVariables.mb_IsArrowMoving = false;
        OldArrows.Add(Instantiate(ArrowPrefab, TargetBoard.transform.position, Quaternion.identity));
        ArcheryUIHandler.Instance.StartCoroutine(ArcheryUIHandler.Instance.OnUpdateScore(score));
        ZoomCamera.fieldOfView = NormalView;
        Invoke("NextShot", 1.5f);
    }

    /// <summary>The wind power-up: no wind for this shot.</summary>
    public void WindCancelAction()
    {
        WindPower = 0;
        ArcheryUIHandler.Instance.SetWindEffect(WindPower, WindAngle);
    }

    /// <summary>The zoom power-up: a closer view for this shot.</summary>
    public void ZoomButtonClick()
    {
        ZoomCamera.fieldOfView = ZoomView;
    }
}
