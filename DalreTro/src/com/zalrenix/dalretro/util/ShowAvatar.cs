/*
 * Spawns the current player's avatar model as a child each time this object is enabled, and
 * destroys all children when it is disabled, so every enable starts fresh. The model path comes
 * from the avatar type index in the player's info. The whole model is moved to avatarLayer before
 * MyAvatarBuilder receives it with the idle animation.
 */
using UnityEngine;
using com.zalrenix.dalretro.casino;
using com.zalrenix.dalretro.data;

namespace com.zalrenix.dalretro.util
{
    public class ShowAvatar : MonoBehaviour
    {
        public int avatarLayer = 9;

        // Use this for initialization
        void OnEnable()
        {
            showUserAvatar();
            
        }
        void OnDisable()
        {
            foreach (Transform child in transform)
            {
                Destroy(child.gameObject);
            }
        }
        private void showUserAvatar()
        {
            
         var avatarData = AvatarData.Instance;
         var playerInfo = UserInfo.Instance.playerInfo;
         string avatarPath = avatarData.avatarTypes[playerInfo.avatarInfo.typeIndex].fbxPath;
         Transform player = Resources.Load <Transform>(avatarPath);
         Transform playerGO = GameObject.Instantiate(player);
            // Passing false keeps the prefab's local position, rotation and scale relative to this
            // object.
            playerGO.SetParent (gameObject.transform, false);
            playerGO.gameObject.layer = avatarLayer;
            // The root's layer is set just above; this call covers every descendant.
            setAvatarLayer (playerGO);
         MyAvatarBuilder.Build(playerGO,playerInfo, AvatarAnim.IDLE);
        }
        private void setAvatarLayer(Transform player){

            foreach (Transform child in player) {
                child.gameObject.layer = avatarLayer;
                setAvatarLayer (child);
            }
        }
    }
}
