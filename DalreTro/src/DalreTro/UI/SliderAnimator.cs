/*
 * Tweens a slider to a quarter, half or all of its range for the chosen BET_TYPE over half a
 * second, with iTween calling OnCallBack each step to write the value.
 */
using UnityEngine;
using UnityEngine.UI;
namespace DalreTro.UI{
	public class SliderAnimator:MonoBehaviour{

		public BET_TYPE betType;
		public Slider slider;

		public void OnClickButton(){
		
			switch(betType){

				case BET_TYPE.quarter:
					
					// With minValue 100 and maxValue 500 the target is 100 + 400/4 = 200; half
					// gives 300 and all_in gives 500.
					iTween.ValueTo(gameObject,iTween.Hash("from",slider.value,"to",slider.minValue+(slider.maxValue-slider.minValue)/4,"time",0.5f,"onUpdate","OnCallBack"));
					break;

				case BET_TYPE.half:

					iTween.ValueTo(gameObject,iTween.Hash("from",slider.value,"to",slider.minValue+(slider.maxValue-slider.minValue)/2,"time",0.5f,"onUpdate","OnCallBack"));
					break;

				case BET_TYPE.all_in:
					iTween.ValueTo(gameObject,iTween.Hash("from",slider.value,"to",slider.minValue+(slider.maxValue-slider.minValue) ,"time",0.5f,"onUpdate","OnCallBack"));
					break;
			}

		}

		public void OnCallBack(float value){
		
			slider.value = value;
		}
	}
}
