/*
 * Stretches this object's x scale once at start so art made for a 16:9 screen keeps its
 * proportions on other aspect ratios.
 */
using UnityEngine;

public class GuiRatioFixer : MonoBehaviour
{
	public float m_NativeRatio = 1.777778f;

	void  Start (){
		var  screenRatio  = (float)Screen.width / Screen.height;
		var  scale  = transform.localScale;
		// For example, on a 4:3 screen (ratio 1.333), x is multiplied by 1.777778 / 1.333, about
		// 1.333.
		scale.x *= m_NativeRatio / screenRatio;
		transform.localScale = scale;
	}
}
