/*
 * Shakes the main camera by adding random offsets to the x, y and z of its rotation quaternion
 * each frame, scaled by a shared intensity that decays toward zero.
 */
using UnityEngine ; 
using System ; 

[System.Serializable]
public class headShaking : MonoBehaviour
{
	
	//	-------------------------------------------------------------------------------------------------------------------------- 
	[System.NonSerialized]
	public static float shakeInt=50f;

	//	-------------------------------------------------------------------------------------------------------------------------- 
	public float decrease=5f;
	public float magnitude=5f;
	
	//	-------------------------------------------------------------------------------------------------------------------------- 
	void  Update (){
		// shakeInt is static, so every instance shares it and each instance's Update decays it
		// again.
		if (shakeInt < 0)
			shakeInt = 0;
			
		if (shakeInt != 0)
			shakeInt -= Time.deltaTime * decrease * shakeInt;

		var t = Camera.main.transform ;
		if (shakeInt>0) {
			Quaternion rotation = t.rotation;
			rotation.x+= UnityEngine.Random.Range(-magnitude*(shakeInt),magnitude*(shakeInt));
			t.rotation = rotation;
			rotation = t.rotation;
			rotation.y+= UnityEngine.Random.Range(-magnitude*(shakeInt),magnitude*(shakeInt));
			t.rotation = rotation;
			rotation = t.rotation;
			rotation.z += UnityEngine.Random.Range(-magnitude*(shakeInt),magnitude*(shakeInt));
			t.rotation = rotation;
		}
	}


}
