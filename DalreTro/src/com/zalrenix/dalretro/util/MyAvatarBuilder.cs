using UnityEngine;
using com.zalrenix.dalretro.casino;
using com.zalrenix.dalretro.data;
using com.zalrenix.dalretro.poker;

namespace com.zalrenix.dalretro.util
{
	/// <summary>
	/// Dresses an avatar model (an instance of its AvatarType's fbxPath) from its dress string: in
	/// each skin slot the chosen renderer is shown with the chosen material and the slot's other
	/// renderers are hidden. Without the avatar art (no AvatarData asset) there is no model to
	/// dress, which is logged.
	/// </summary>
	public static class MyAvatarBuilder
	{
		public static void Build(Transform avatar, PlayerInfo playerInfo, AvatarAnim anim)
		{
			Build(avatar, playerInfo.avatarInfo, anim);
		}

		public static void Build(Transform avatar, AvatarInfo avatarInfo, AvatarAnim anim)
		{
			AvatarType aType = GetAvatarType(avatarInfo.typeIndex, anim);
			if (aType == null)
				return;
			// fields[0] is the type index, then per slot "1, renderer, material" or "0".
			int[] fields = AvatarData.Instance.getMyAvatarInfo(avatarInfo.info)[avatarInfo.typeIndex];
			AvatarSkin[] skins = aType.avatarForm.avatarSkins;
			for (int slot = 0, f = 1; slot < skins.Length; slot++) {
				bool isOn = fields[f] == 1;
				for (int r = 0; r < skins[slot].renderersPath.Length; r++) {
					Transform part = avatar.Find(skins[slot].renderersPath[r]);
					if (part == null)
						continue;
					bool isChosen = isOn && r == fields[f + 1];
					part.gameObject.SetActive(isChosen);
					if (isChosen)
						part.GetComponent<Renderer>().material = Resources.Load<Material>(skins[slot].materialPaths[fields[f + 2]]);
				}
				f += isOn ? 3 : 1;
			}
		}

		public static AvatarBodyParts GetBodyParts(Transform avatar, PlayerInfo playerInfo)
		{
			return GetBodyParts(avatar, playerInfo.avatarInfo.typeIndex);
		}

		public static AvatarBodyParts GetBodyParts(Transform avatar, int typeIndex)
		{
			AvatarBodyParts bodyParts = new AvatarBodyParts();
			AvatarType aType = GetAvatarType(typeIndex, AvatarAnim.IDLE);
			if (aType != null) {
				bodyParts.leftWrist = avatar.Find(aType.avatarForm.leftWrist);
				bodyParts.rightWrist = avatar.Find(aType.avatarForm.rightWrist);
				bodyParts.playingWrist = bodyParts.rightWrist;
			}
			return bodyParts;
		}

		public static void SetOnChairOffset(Transform avatar, AvatarInfo avatarInfo)
		{
			AvatarType aType = GetAvatarType(avatarInfo.typeIndex, AvatarAnim.PLAYER);
			if (aType != null)
				avatar.localPosition = aType.onChairOffset;
		}

		static AvatarType GetAvatarType(int typeIndex, AvatarAnim anim)
		{
			var avatarTypes = AvatarData.Instance.avatarTypes;
			if (typeIndex < avatarTypes.Count)
				return avatarTypes[typeIndex];
			CDebug.Warn(" No avatar model of type " + typeIndex + " for " + anim);
			return null;
		}
	}
}
