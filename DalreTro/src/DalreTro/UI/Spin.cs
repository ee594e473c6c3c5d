/*
 * Turns the wheel each frame by an angle that falls linearly from rotationSpeed to 0 over maxTime
 * seconds. The step is per frame, not scaled by deltaTime, so total travel depends on frame rate.
 * When time passes maxTime, the wheel stops and the accumulated rotation modulo 360 becomes the
 * landing angle. That angle is mapped to sectors 1–13 and reported to the parent FreeSpinScreen.
 */
using UnityEngine;

namespace DalreTro.UI{
public class Spin : MonoBehaviour {
	
	
	#region Private Variables
	
	/// <summary>
	/// 360 / 13 ≈ 27.692, so the wheel has thirteen equal sectors.
	/// </summary>
	private const float PER_SECTOR_ANGLE = 27.692f;
	private float time;
	private float maxTime;
	private float rotationSpeed;
	private float minSpeed;
	private float totalRotation;
	private float lerpAngle;
	private float remainingRotation;
	private int sectorNumber;
	private bool spin;
	private FreeSpinScreen manager;
	#endregion
	
	void Awake()
	{
		manager = GetComponentInParent<FreeSpinScreen> ();
	}
	
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		if (spin) {
			lerpAngle = Mathf.Lerp (rotationSpeed, 0, time / maxTime);
			transform.Rotate (Vector3.back, lerpAngle);
			totalRotation += lerpAngle;
			time += Time.deltaTime;
			if(time >maxTime){
				time = 0;
				spin=false;
				OnWheelStop();
			}
		}
	}

	void OnWheelStop(){
		manager.SetWheelSpinning (false);
		
		remainingRotation =  totalRotation % 360;
		// Stores the remainder as r - 360, which equals r modulo 360, so the next spin's total
		// still matches the wheel's real orientation.
		totalRotation = -(360 - remainingRotation);
		sectorNumber = GetSector (remainingRotation);
		manager.OnSetSectorNumber(sectorNumber);
	}
	
	public void SpinWheel(){
		time =0;
		minSpeed = 3;
		// Integer Random.Range excludes its max, giving 10–15 seconds. Speed is 3 plus (0–3 × a
		// 0–1 value), so 3 up to under 6 degrees per frame.
		maxTime = Random.Range (10, 16);
		rotationSpeed = minSpeed + Random.Range(0,4) * Random.value;
		spin = true;
	}
	
	/// <summary>
	/// Sector 1 is centred on 0°, and each next sector spans one PER_SECTOR_ANGLE. For example, 40°
	/// lies between 13.846 and 41.538, giving sector 2. Angles above 12.5 × 27.692 ≈ 346.15 fall
	/// through to 1, since sector 1 straddles 0°.
	/// </summary>
	private int GetSector(float angle){


		if (angle <= PER_SECTOR_ANGLE / 2) {
			return 1;
		}

		if (angle > PER_SECTOR_ANGLE / 2 && angle <= 3 * PER_SECTOR_ANGLE / 2) {
			return 2;
		}
		
		if (angle > 3 * PER_SECTOR_ANGLE / 2 && angle <= 5 * PER_SECTOR_ANGLE / 2) {
			return 3;
		}
		
		if (angle > 5 * PER_SECTOR_ANGLE / 2 && angle <= 7 * PER_SECTOR_ANGLE / 2) {
			return 4;
		}
		
		if (angle > 7 * PER_SECTOR_ANGLE / 2 && angle <= 9 * PER_SECTOR_ANGLE / 2) {
			return 5;
		}
		
		if (angle > 9 * PER_SECTOR_ANGLE / 2 && angle <= 11 * PER_SECTOR_ANGLE / 2) {
			return 6;
		}
		
		if (angle > 11 * PER_SECTOR_ANGLE / 2 && angle <= 13 * PER_SECTOR_ANGLE / 2) {
			return 7;
		}
		
		if (angle > 13 * PER_SECTOR_ANGLE / 2 && angle <= 15 * PER_SECTOR_ANGLE / 2) {
			return 8;
		}
		
		if (angle > 15 * PER_SECTOR_ANGLE / 2 && angle <= 17 * PER_SECTOR_ANGLE / 2) {
			return 9;
		}
		
		if (angle > 17 * PER_SECTOR_ANGLE / 2 && angle <= 19 * PER_SECTOR_ANGLE / 2) {
			return 10;
		}
		
		if (angle > 19 * PER_SECTOR_ANGLE / 2 && angle <= 21 * PER_SECTOR_ANGLE / 2) {
			return 11;
		}
		
		if (angle > 21 * PER_SECTOR_ANGLE / 2 && angle <= 23 * PER_SECTOR_ANGLE / 2) {
			return 12;
		}
		
		if (angle > 23 * PER_SECTOR_ANGLE / 2 && angle <= 25 * PER_SECTOR_ANGLE / 2) {
			return 13;
		}
		
		return 1;
	}
}
}
