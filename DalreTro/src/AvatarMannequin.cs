/*
 * Shows the player's avatar as a dressing-room mannequin. It is rebuilt through MyAvatarBuilder on
 * enable and on each outfit change, and after every rebuild it is snapped back to the pose
 * captured in Awake. OnClothesChanged only previews a code and remembers it, while UseDress, or
 * OnPurchaseDone with the remembered code, writes it into the player's avatar info. setTrigger and
 * OnAnimationDone share a flag so that only one clothing animation plays at a time.
 */
using DalreTro.UI;
using com.zalrenix.dalretro.casino;
using UnityEngine;
using com.zalrenix.dalretro.util;

public class AvatarMannequin : MonoBehaviour
{
    Animator animator;

    Vector3 defaultPosition;
    Quaternion defaultRotation;

    /// <summary>
    /// False from a successful setTrigger until OnAnimationDone runs; while it is false, further
    /// triggers are dropped with a warning.
    /// </summary>
    bool isAnimationOver;

    string tempAvatarCode;

    void Awake()
    {
        defaultPosition = transform.position;
        defaultRotation = transform.rotation;
    }

    void OnEnable()
    {
        MyAvatarBuilder.Build(transform, UserInfo.Instance.playerInfo, AvatarAnim.MANNEQUIN);
        SetDefaultSetting();
        InitAnimator();
        isAnimationOver = true;
    }

    void InitAnimator()
    {
        animator = GetComponent<Animator>();
    }

    void SetDefaultSetting()
    {
        transform.position = defaultPosition;
        transform.rotation = defaultRotation;
    }

    public void OnClothesChanged(ArticleSelectedEvent.CHANGE_TYPE changedType, string avatarInfoTry)
    {
        switch (changedType)
        {
            case ArticleSelectedEvent.CHANGE_TYPE.boy_dress_change:
                setTrigger("handCuff");
                break;
            case ArticleSelectedEvent.CHANGE_TYPE.boy_hat_change:
                setTrigger("cap");
                break;
            case ArticleSelectedEvent.CHANGE_TYPE.girl_dress_change:

                break;
        }
        // Kept so OnPurchaseDone can apply the previewed outfit; it is null until a change has
        // been previewed.
        tempAvatarCode = avatarInfoTry;
        // The preview build keeps the player's current typeIndex and leaves the stored avatar info
        // untouched.
        MyAvatarBuilder.Build(transform, new AvatarInfo(avatarInfoTry, UserInfo.Instance.playerInfo.avatarInfo.typeIndex), AvatarAnim.MANNEQUIN);
        SetDefaultSetting();
    }

    public void UseDress(string avatarInfoUse)
    {
        UserInfo.Instance.playerInfo.avatarInfo.info = avatarInfoUse;
        MyAvatarBuilder.Build(transform, UserInfo.Instance.playerInfo, AvatarAnim.MANNEQUIN);
        SetDefaultSetting();
    }

    public void OnPurchaseDone()
    {
        UseDress(tempAvatarCode);
    }

    private void setTrigger(string triggerName)
    {
        if (string.IsNullOrEmpty(triggerName) || !isAnimationOver)
        {
            CDebug.Warn("Set Trigger Name is empty or animation is already running");
            return;
        }
        if (animator != null)
        {
            animator.ResetTrigger(triggerName);
            animator.SetTrigger(triggerName);
            isAnimationOver = false;
        }
    }

    void OnAnimationDone()
    {
        isAnimationOver = true;
    }
}
