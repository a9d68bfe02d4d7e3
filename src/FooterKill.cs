/*
 * Shows a progress bar and four pairs of objects driven by the shared static value. Each frame
 * Update copies value into the Image fill amount and switches the pairs on in quarter steps. Start
 * resets value to 0 and hides every pair, so each new instance begins empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class FooterKill : MonoBehaviour {
    public GameObject slide;
    public GameObject bom, roi, thanhgia, nhan;
    public GameObject cyl_bom, cyl_roi, cyl_thanhgia, cyl_nhan;
    /// <summary>
    /// Public and static so any script can raise it without a reference to this component. The
    /// thresholds below read it as 0 to 1.
    /// </summary>
    public static float value = 0;

	// Use this for initialization
	void Start () {
        value = 0;

        bom.SetActive(false);
        roi.SetActive(false);
        thanhgia.SetActive(false);
        nhan.SetActive(false);

        cyl_bom.SetActive(false);
        cyl_roi.SetActive(false);
        cyl_thanhgia.SetActive(false);
        cyl_nhan.SetActive(false);
        slide.GetComponent<Image>().fillAmount = value;
	}
	
	// Update is called once per frame
	void Update () {
        // The fill is written before the clamp below, so a value above 1 reaches fillAmount
        // unclamped for this one frame.
        slide.GetComponent<Image>().fillAmount = value;
        // Thresholds are tested from the highest down, so only the first match applies. For
        // example, 0.6 fails 1 and 0.75 but meets 0.5, which shows the bom and roi pairs and hides
        // thanhgia and nhan. Anything under 0.25, negatives included, hides all eight objects.
        if (value >= 1)
        {
            value = 1;
            bom.SetActive(true);
            roi.SetActive(true);
            thanhgia.SetActive(true);
            nhan.SetActive(true);

            cyl_bom.SetActive(true);
            cyl_roi.SetActive(true);
            cyl_thanhgia.SetActive(true);
            cyl_nhan.SetActive(true);
        }
        else if (value >= 0.75f)
        {
            bom.SetActive(true);
            roi.SetActive(true);
            thanhgia.SetActive(true);
            nhan.SetActive(false);

            cyl_bom.SetActive(true);
            cyl_roi.SetActive(true);
            cyl_thanhgia.SetActive(true);
            cyl_nhan.SetActive(false);
        }
        else if (value >= 0.5f)
        {
            bom.SetActive(true);
            roi.SetActive(true);
            thanhgia.SetActive(false);
            nhan.SetActive(false);

            cyl_bom.SetActive(true);
            cyl_roi.SetActive(true);
            cyl_thanhgia.SetActive(false);
            cyl_nhan.SetActive(false);
        }
        else if (value >= 0.25f)
        {
            bom.SetActive(true);
            roi.SetActive(false);
            thanhgia.SetActive(false);
            nhan.SetActive(false);

            cyl_bom.SetActive(true);
            cyl_roi.SetActive(false);
            cyl_thanhgia.SetActive(false);
            cyl_nhan.SetActive(false);
        }
        else{
            bom.SetActive(false);
            roi.SetActive(false);
            thanhgia.SetActive(false);
            nhan.SetActive(false);

            cyl_bom.SetActive(false);
            cyl_roi.SetActive(false);
            cyl_thanhgia.SetActive(false);
            cyl_nhan.SetActive(false);
        }
    }
}
