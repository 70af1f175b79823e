// Stand-in for the NGUI widgets that src/ calls: UILabel's text, and UIProgressBar's value, which starts at 1 and is
// kept within 0..1.
using UnityEngine;

public class UILabel : MonoBehaviour {

	public string text = "";
}

public class UIProgressBar : MonoBehaviour {

	float current = 1;

	public float value { get => current; set => current = Mathf.Clamp (value, 0, 1); }
}
