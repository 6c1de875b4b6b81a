/*
 * Editor panel that shows one level constraint as sliders and labels and writes the slider values
 * back. init must run first: it finds the child controls by fixed paths, registers the panel as
 * calcs.editorLevelConstraintPanel and hooks every slider so the labels update when a value
 * changes. loadConstraintData copies a constraint from calcs.levelConstraintsArray into the
 * sliders. saveConstraintData does the reverse, packing eight 16-bit curve values into four uints.
 * Moving a height slider also recomputes the first curve value from the constraint's current
 * length.
 */
using UnityEngine;
using UnityEngine.UI;

public class constEditPanel : MonoBehaviour {

	GameObject panelObject;
	curveHeightsStruct curveHeights;
	curvesStruct curves;
	specsStruct specs;


	public void init(){
		int c;
		panelObject = gameObject;
        calcs.editorLevelConstraintPanel = this;

		curveHeights.top = panelObject.transform.Find("curveHeights/heightTop").GetComponent<Text>();
		curveHeights.med = panelObject.transform.Find("curveHeights/heightMid").GetComponent<Text>();
		curveHeights.bot = panelObject.transform.Find("curveHeights/heightBot").GetComponent<Text>();
		curveHeights.sliderTop = panelObject.transform.Find("curveHeights/midToTop").GetComponent<Slider>();
		curveHeights.sliderBot = panelObject.transform.Find("curveHeights/botToMid").GetComponent<Slider>();
		// Height sliders recompute curve slider 0; all other sliders only refresh the labels.
		curveHeights.sliderTop.onValueChanged.AddListener(delegate {curveHeightSliderUpdated(); });
		curveHeights.sliderBot.onValueChanged.AddListener(delegate {curveHeightSliderUpdated(); });

		curves.timeLength = panelObject.transform.Find("curvesPanel/timeLength/amount").GetComponent<Text>();
		curves.sliderTimeLength = panelObject.transform.Find("curvesPanel/timeLength/slider").GetComponent<Slider>();
		curves.sliderTimeLength.onValueChanged.AddListener(delegate {slidersToText(); });

		// Children curve1 to curve8 map to indices 0 to 7, the order getCurveValue and
		// saveConstraintData use.
		curves.curveSliders = new Slider[8];
		for(c=0; c<8; c++){
			curves.curveSliders[c] = panelObject.transform.Find("curvesPanel/curves/curve" + (c+1)).GetComponent<Slider>();
			curves.curveSliders[c].onValueChanged.AddListener(delegate {slidersToText(); });
		}

		specs.pushForce = panelObject.transform.Find("specs/pushForce/pfText").GetComponent<Text>();
		specs.sliderPushForce = panelObject.transform.Find("specs/pushForce/pfSlider").GetComponent<Slider>();
		specs.safeStretch = panelObject.transform.Find("specs/safeStretch/ssText").GetComponent<Text>();
		specs.sliderSafeStretch = panelObject.transform.Find("specs/safeStretch/ssSlider").GetComponent<Slider>();
		specs.hpLoosing = panelObject.transform.Find("specs/hpLoosing/hplText").GetComponent<Text>();
		specs.sliderHpLoosing = panelObject.transform.Find("specs/hpLoosing/hplSlider").GetComponent<Slider>();
		specs.visible = panelObject.transform.Find("specs/visible/vText").GetComponent<Text>();
		specs.sliderVisible = panelObject.transform.Find("specs/visible/vSlider").GetComponent<Slider>();
		specs.sliderPushForce.onValueChanged.AddListener(delegate {slidersToText(); });
		specs.sliderSafeStretch.onValueChanged.AddListener(delegate {slidersToText(); });
		specs.sliderHpLoosing.onValueChanged.AddListener(delegate {slidersToText(); });
		specs.sliderVisible.onValueChanged.AddListener(delegate {slidersToText(); });

	}

	public void loadConstraintData(int constrIndex) {
		int a;

		// Limits are set before values so the Slider clamps the stored heights into them. Top
		// stays at least 2 above and bottom at least 2 below the rounded current length; length
		// 100.4 gives top min 102 and bottom max 98.
		curveHeights.sliderTop.minValue = (float)Mathf.RoundToInt(calcs.levelConstraintsArray[constrIndex].currentDistance) + 2;
		curveHeights.sliderBot.maxValue = (float)Mathf.RoundToInt(calcs.levelConstraintsArray[constrIndex].currentDistance) - 2;

		// Setting a value fires the slider's listener, so these lines run curveHeightSliderUpdated
		// and overwrite curve slider 0; the curve loop comes later so the stored curve values win.
		curveHeights.sliderBot.value = calcs.levelConstraintsArray[constrIndex].curveHeightRange.x;
		curveHeights.sliderTop.value = calcs.levelConstraintsArray[constrIndex].curveHeightRange.y;

		curveHeights.med.text = Mathf.RoundToInt(calcs.levelConstraintsArray[constrIndex].currentDistance).ToString();


		curves.sliderTimeLength.value = calcs.levelConstraintsArray[constrIndex].curveTimeLength;
		for(a=0; a<8; a++){
			curves.curveSliders[a].value = getCurveValue(a, constrIndex);
		}


		specs.sliderPushForce.value = calcs.levelConstraintsArray[constrIndex].pushForce;
		specs.sliderSafeStretch.value = calcs.levelConstraintsArray[constrIndex].safeStretchFactor;
		specs.sliderHpLoosing.value = calcs.levelConstraintsArray[constrIndex].hpLoosing;
		specs.sliderVisible.value = calcs.levelConstraintsArray[constrIndex].active;

		slidersToText();
	}

	/// <summary>
	/// Each lengthCurve uint holds two 16-bit values: even indices read the high half (shift 16),
	/// odd indices the low half (shift 0), and % 65536 keeps 16 bits. lengthCurve1 = 65538 gives
	/// curve 0 = 1 and curve 1 = 2. Indices outside 0 to 7 return 0.
	/// </summary>
	public uint getCurveValue(int curveIndex, int constrIndex) {
		if(curveIndex == 0 || curveIndex == 1) {
			return (calcs.levelConstraintsArray[constrIndex].lengthCurve1 >> (16-16*curveIndex)) % (1<<16); 
		}
		if(curveIndex == 2 || curveIndex == 3) {
			return (calcs.levelConstraintsArray[constrIndex].lengthCurve2 >> (16-16*(curveIndex-2))) % (1<<16); 
		}
		if(curveIndex == 4 || curveIndex == 5) {
			return (calcs.levelConstraintsArray[constrIndex].lengthCurve3 >> (16-16*(curveIndex-4))) % (1<<16); 
		}
		if(curveIndex == 6 || curveIndex == 7) {
			return (calcs.levelConstraintsArray[constrIndex].lengthCurve4 >> (16-16*(curveIndex-6))) % (1<<16); 
		}

		return 0;
	}

	/// <summary>
	/// Indices outside the array are ignored. Inverse of getCurveValue: each pair is rounded and
	/// packed as high&lt;&lt;16 | low, so sliders reading 1 and 2 store 65538.
	/// </summary>
	public void saveConstraintData(int constrIndex) {
		if(constrIndex < 0 || constrIndex >= calcs.levelConstraintsArray.Length){
			return;
		}

		calcs.levelConstraintsArray[constrIndex].curveHeightRange.x = curveHeights.sliderBot.value;
		calcs.levelConstraintsArray[constrIndex].curveHeightRange.y = curveHeights.sliderTop.value;

		calcs.levelConstraintsArray[constrIndex].curveTimeLength = (uint)Mathf.RoundToInt(curves.sliderTimeLength.value);
		calcs.levelConstraintsArray[constrIndex].lengthCurve1 = (uint)(Mathf.RoundToInt(curves.curveSliders[0].value)<<16 | Mathf.RoundToInt(curves.curveSliders[1].value));
		calcs.levelConstraintsArray[constrIndex].lengthCurve2 = (uint)(Mathf.RoundToInt(curves.curveSliders[2].value)<<16 | Mathf.RoundToInt(curves.curveSliders[3].value));
		calcs.levelConstraintsArray[constrIndex].lengthCurve3 = (uint)(Mathf.RoundToInt(curves.curveSliders[4].value)<<16 | Mathf.RoundToInt(curves.curveSliders[5].value));
		calcs.levelConstraintsArray[constrIndex].lengthCurve4 = (uint)(Mathf.RoundToInt(curves.curveSliders[6].value)<<16 | Mathf.RoundToInt(curves.curveSliders[7].value));

		calcs.levelConstraintsArray[constrIndex].pushForce = specs.sliderPushForce.value;
		calcs.levelConstraintsArray[constrIndex].safeStretchFactor = specs.sliderSafeStretch.value;
		calcs.levelConstraintsArray[constrIndex].hpLoosing = specs.sliderHpLoosing.value;
		calcs.levelConstraintsArray[constrIndex].active = (uint)Mathf.RoundToInt(specs.sliderVisible.value);
	}


	/// <summary>
	/// Works on calcs.selectedLevelConstraint, not on an index argument.
	/// </summary>
	public void curveHeightSliderUpdated() {
		int selected = calcs.selectedLevelConstraint;
		float topHeight, botHeight, constrLength;
		uint curveValue;

		constrLength = calcs.levelConstraintsArray[selected].currentDistance;
		botHeight = curveHeights.sliderBot.value;
		topHeight = curveHeights.sliderTop.value;

		// Places the current length between bottom and top height on a 0 to 65536 scale; bottom
		// 80, top 120 and length 100 give 20 / (40/65536) = 32768.
		curveValue = (uint)Mathf.RoundToInt((constrLength - botHeight) / ((topHeight-botHeight)/65536.0f));
		curves.curveSliders[0].value = curveValue;

		slidersToText();
	}

	/// <summary>
	/// Float specs show rounded to two decimals, so 1.236 shows as 1.24; the eight curve sliders
	/// have no label here.
	/// </summary>
	public void slidersToText() {
		curveHeights.top.text = Mathf.RoundToInt(curveHeights.sliderTop.value).ToString();
		curveHeights.bot.text = Mathf.RoundToInt(curveHeights.sliderBot.value).ToString();

		curves.timeLength.text = Mathf.RoundToInt(curves.sliderTimeLength.value).ToString();

		specs.pushForce.text = (Mathf.RoundToInt(100f*specs.sliderPushForce.value)/100f).ToString("G7");
		specs.safeStretch.text = (Mathf.RoundToInt(100f*specs.sliderSafeStretch.value)/100f).ToString("G7");
		specs.hpLoosing.text = (Mathf.RoundToInt(100f*specs.sliderHpLoosing.value)/100f).ToString("G7");
		specs.visible.text = Mathf.RoundToInt(specs.sliderVisible.value).ToString();
	}

	public void hideLCEPanel() {
		panelObject.SetActive(false);
	}

	public void showLCEPanel() {
		panelObject.SetActive(true);
	}

	/// <summary>
	/// Acts only while the panel is shown; a visible value of 1 becomes 2, and any other value
	/// becomes 1.
	/// </summary>
	public void swapVisibility() {
		if(panelObject.activeSelf){
			if (Mathf.RoundToInt(specs.sliderVisible.value) == 1) {
				specs.sliderVisible.value = 2;
			}else{
				specs.sliderVisible.value = 1;
			}
		}
	}

	/// <summary>
	/// Adds 200 to all eight curve values, which the Slider clamps at its maximum. Does nothing
	/// when no constraint is selected (index below 0).
	/// </summary>
	public void makeConstraintLonger() {
		int a;
		if(calcs.selectedLevelConstraint < 0) {
			return;
		}
		for(a=0; a<8; a++){
			curves.curveSliders[a].value += 200;
		}
	}

	/// <summary>
	/// Lowers each curve value by 200, clamped at the slider minimum.
	/// </summary>
	public void makeConstraintShorter() {
		int a;
		if(calcs.selectedLevelConstraint < 0) {
			return;
		}
		for(a=0; a<8; a++){
			curves.curveSliders[a].value -= 200;
		}
	}

		// Update is called once per frame
	void Update () {
	}
}
