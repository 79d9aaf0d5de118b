using UnityEngine;

public class FPS : MonoBehaviour
{
	public float updateInterval = 0.5f; // 업데이트 주기
	
	private float accum = 0; // FPS 누적합
	private int frames = 0; // 현재 주기 내 Update() 호출 횟수
	private float timeleft; // 남은 시간
	
	private UILabel label;

	void setFpsText (float fps)
	{
		label.text = "FPS:" + string.Format ("{0:F2}", fps);
	}

	void Start ()
	{
		// Needs a UILabel on the same GameObject.
		label = gameObject.GetComponent<UILabel> ();
		timeleft = updateInterval;
	}
	
	void Update ()
	{
		// 주기 시간 차감.
		timeleft -= Time.deltaTime;
		// Averages per-frame rates scaled by timeScale, rather than dividing frames by elapsed
		// time.
		accum += Time.timeScale / Time.deltaTime;
		++frames;

		// 남은 시간이 0이면.
		if (timeleft <= 0.0) {

			// Under 20 is red, under 30 yellow, otherwise green.
			if (accum / frames < 20) {
				label.color = Color.red;
			} else if (accum / frames < 30) {
				label.color = Color.yellow;
			} else {
				label.color = Color.green;
			}

			setFpsText (accum / frames);

			timeleft = updateInterval;
			accum = 0;
			frames = 0;
		}
	}
}
