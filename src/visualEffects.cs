/*
 * Drives particle and laser-line visuals from fixed-size pools. A visEffect is a list of
 * components, each naming a pooled particle emitter, an amount, an offset and a delay.
 * createEffect fires the undelayed components at once and hands the delayed ones to a veTimer in a
 * timersStruct; when a timer expires it calls back into visEffects.emitFromTimer. Lasers are
 * pooled per type in laserTypeClustersStruct, whose lines share that type's look settings.
 * laserMainGoverner hands out free lines, keeps a list of the lit ones and updates them each frame
 * until they fade and switch themselves off.
 */
using UnityEngine;

/// <summary>
/// Wraps one instantiated particle-system object that is moved, rotated and emitted from on demand.
/// </summary>
public struct particleEmitters
{
	private GameObject pGO;
	private Vector3 pos;
	public ParticleSystem ps;

	public void initEmitter(GameObject psPrefab)
	{
		pGO = Object.Instantiate(psPrefab);
		ps = pGO.GetComponent<ParticleSystem>();
	}

	public void emitParticles(Vector3 p, int n, float angle)
	{
		// Rotation is only around Z, so angle turns the emission within the 2D plane.
		pGO.transform.rotation = Quaternion.Euler(new Vector3(0.0f, 0.0f, angle));
		pGO.transform.position = p;
		ps.Emit(n);
	}
	/// <summary>
	/// Re-applies the last stored position when the object is enabled again.
	/// </summary>
	public void turnOnOff(bool onOff)
	{
		pGO.SetActive(onOff);
		if(onOff)
			setPos(pos);
	}
	/// <summary>
	/// Z is always forced to 100, whatever depth the caller intends.
	/// </summary>
	public void setPos(Vector2 p)
	{
		pos = new Vector3(p.x, p.y, 100.0f);
		pGO.transform.position = pos;
	}
}


/// <summary>
/// A fixed-capacity list of emitter components that together form one effect; laserIndex starts at
/// -1.
/// </summary>
public struct visEffect
{
	public visEffectComponent[] veComponents;
	public int nComponents;

	public int laserIndex;

	public void init()
	{
		laserIndex = -1;
		veComponents = new visEffectComponent[visEffects.maxComponentsNumber];
		for(int i = 0; i < veComponents.Length; i++)
		{
			veComponents[i].emitterN = -1;
			veComponents[i].amount = 0;
			veComponents[i].offset = Vector3.zero;
			veComponents[i].delay = 0.0f;
		}
	}

	/// <summary>
	/// Silently ignores the add when the list is full or the emitter number lies outside the
	/// emitterNames range. The default v is the zero vector.
	/// </summary>
	public void addComponent(int n, int a, float d = 0.0f, Vector3 v = new Vector3())
	{
		if(nComponents >= visEffects.maxComponentsNumber)
			return;

		if(n < 0 || n >= (int)emitterNames.LAST)
			return;

		veComponents[nComponents].emitterN = n;
		veComponents[nComponents].amount = a;
		veComponents[nComponents].offset = v;
		veComponents[nComponents].delay = d;
		nComponents++;
	}

	/// <summary>
	/// Delays under 0.01 s count as instant. Longer ones pass veNumber and the component index to a
	/// timer, so the timer can find the same component again when it fires.
	/// </summary>
	public void createEffect(int veNumber, Vector3 pos, float angle)
	{
		for(int i = 0; i < nComponents; i++)
		{
			if(veComponents[i].delay < 0.01f)
			{
				visEffects.emitters[veComponents[i].emitterN].emitParticles(pos + veComponents[i].offset, veComponents[i].amount, angle);
			}
			else
			{
				visEffects.evTimers.startTimer(veComponents[i].delay, veNumber, i, pos + veComponents[i].offset, angle);
			}
		}
	}
}


/// <summary>
/// One pending delayed emission. A negative t means idle, so after firing it drops below zero and
/// turns itself off, which makes each timer fire only once.
/// </summary>
public struct veTimer
{
	private float t;
	private int veN;
	private int vecN;
	private Vector3 p;
	private float a;

	public void init()
	{
		t = -1.0f;
	}

	public void turnOn(float dt, int n, int cn, Vector3 pos, float angle)
	{
		t = dt;
		veN = n;
		vecN = cn;
		p = pos;
		a = angle;
	}

	public void tick(float dt)
	{
		if(!this.isOn())
			return;

		t -= dt;
		if(t < 0.0f)
			visEffects.emitFromTimer(veN, vecN, p, a);
	}

	public bool isOn()
	{
		return t >= 0.0f;
	}
}


public struct timersStruct
{
	public const int timersMaxAmount = 1000;

	private veTimer[] timers;
	private int nTimers;

	public void init()
	{
		timers = new veTimer[timersMaxAmount];
		for(int i = 0; i < timers.Length; i++)
			timers[i].init();
	}

	/// <summary>
	/// Expired timers are removed by copying the last active timer into their slot. The i-- makes
	/// the moved timer get ticked in this same pass. The order of timers is not kept.
	/// </summary>
	public void tickAll(float dt)
	{
		for(int i = 0; i < nTimers; i++)
		{
			timers[i].tick(dt);
			if(!timers[i].isOn())
			{
				timers[i] = timers[nTimers-1];
				nTimers--;
				i--;
			}
		}
	}

	/// <summary>
	/// Once 1000 timers are pending, further delayed components are dropped without emitting.
	/// </summary>
	public void startTimer(float dt, int n, int cn, Vector3 pos, float angle)
	{
		if(nTimers >= timersMaxAmount)
			return;

		timers[nTimers++].turnOn(dt, n, cn, pos, angle);
	}

}


/// <summary>
/// One pooled laser line that scrolls its texture and shifts colour and width over its lifetime,
/// then disables its object; isOn reads that active state.
/// </summary>
public struct laserVisTimedLineObject
{
	public float tRemaining;
	public float randomOffset;
	public GameObject laserObject;
	public LineRenderer lr;
	public Material lrMaterial;
	public laserTypeClustersStruct laserCluster;

	public void init(GameObject laserPrefab, ref laserTypeClustersStruct clusterRef)
	{
		// The cluster struct is copied here, so a cluster's settings must already be filled in
		// before initObjectsOfTheCluster runs.
		laserCluster = clusterRef;

		laserObject = Object.Instantiate(laserPrefab);
		lr = laserObject.GetComponent<LineRenderer>();

		lr.sortingLayerName = "vfx";
		lr.sortingOrder = 3;

		lr.positionCount = 2;

		lrMaterial = lr.material;

		laserObject.SetActive(false);
	}

	public void turnOn(Vector3 pos1, Vector3 pos2)
	{
		tRemaining = laserCluster.timeLength;
		laserObject.SetActive(true);
		lr.SetPosition(0, pos1);
		lr.SetPosition(1, pos2);

		lr.startWidth = laserCluster.widthStart;
		lr.endWidth = laserCluster.widthStart * laserCluster.widthEndMultiplier;

		lr.startColor = laserCluster.colorStart;
		lr.endColor = laserCluster.colorStart * laserCluster.colorEndMultiplier;

		randomOffset = Random.Range(0.0f, 1.0f);
		// The texture offset combines a random start with the remaining time, so each beam's
		// pattern begins at a different phase and scrolls as time runs down.
		lrMaterial.mainTextureOffset = new Vector2(randomOffset + tRemaining*laserCluster.textureOffsetAmount, 0.0f);
	}

	public void update()
	{
		tRemaining -= Time.deltaTime;
		lrMaterial.mainTextureOffset = new Vector2(randomOffset + tRemaining*laserCluster.textureOffsetAmount, 0.0f);

		// colDecayCoef is the fraction of life left. For example, with timeLength 1,
		// colorDecayStart 0.5 and 0.25 s left, it is 0.25, so k = (0.5-0.25)/0.5 = 0.5, which
		// blends halfway from the start values to the end values.
		float colDecayCoef = tRemaining/laserCluster.timeLength;
		if(colDecayCoef < laserCluster.colorDecayStart)
		{
			float k = (laserCluster.colorDecayStart - colDecayCoef)/laserCluster.colorDecayStart;
			setColorAndWidth(k);
		}
		else
		{
			setColorAndWidth(0.0f);
		}

		if(tRemaining <= 0.0f)
		{
			laserObject.SetActive(false);
		}

	}

	/// <summary>
	/// k blends the start values toward the end values. The random factors c and w, drawn anew on
	/// each call, add per-frame flicker in colour and width.
	/// </summary>
	public void setColorAndWidth(float k)
	{
		float c = Random.Range(1.0f - laserCluster.colorNoiseFactor, 1.0f);
		float w = Random.Range(1.0f - laserCluster.widthNoiseFactor, 1.0f);
		lr.startColor = c*(laserCluster.colorStart*(1.0f-k) + laserCluster.colorEnd*k);
		lr.endColor = c*((laserCluster.colorStart*(1.0f-k) + laserCluster.colorEnd*k)*laserCluster.colorEndMultiplier);

		lr.startWidth = w*(laserCluster.widthStart*(1.0f-k) + laserCluster.widthEnd*k);
		lr.endWidth = w*((laserCluster.widthStart*(1.0f-k) + laserCluster.widthEnd*k)*laserCluster.widthEndMultiplier);
	}

	public bool isOn()
	{
		return laserObject.activeSelf;
	}
}

public struct laserTypeClustersStruct //for a same type of laser
{
	public Color colorStart;
	public Color colorEnd;
	public float timeLength;
	public float colorDecayStart;
	public float widthStart;
	public float widthEnd;
	public float colorNoiseFactor;
	public float widthNoiseFactor;
	public float textureOffsetAmount;
	public float colorEndMultiplier;
	public float widthEndMultiplier;

	public int currentController;
	public const int maxNumberOfLaserLines = 20;
	public laserVisTimedLineObject[] laserTimedLines;

	public void init()
	{
		currentController = 0;
		laserTimedLines = new laserVisTimedLineObject[maxNumberOfLaserLines];
	}

	public void initObjectsOfTheCluster(GameObject laserPrefab, int laserTypeN)
	{
		for(int i = 0; i < laserTimedLines.Length; i++)
		{
			laserTimedLines[i].init(laserPrefab, ref visEffects.laserVisGoverner.laserTypeCluster[laserTypeN]);
		}
	}

	public int getLine() //Get an available line index
	{
		int i = 0;
		for(; i < laserTimedLines.Length; i++) //Search if all lines are on
		{
			if(!laserTimedLines[currentController].isOn())
				break;

			currentController++;
			if(currentController == laserTimedLines.Length) //Loop back
				currentController = 0;
		}

		if(i == laserTimedLines.Length)//All on
			return -1; //return outside function if no laser found
		else
			return currentController;
	}

	public void activateLine(int lineN, Vector3 pos1, Vector3 pos2)
	{
		laserTimedLines[lineN].turnOn(pos1, pos2);
	}

}

public struct laserMainGoverner
{
	public int nActiveLasers;
	public Vector2[] activeLasers;

	public laserTypeClustersStruct[] laserTypeCluster;

	public void init(int numberOfLaserEffects)
	{
		laserTypeCluster = new laserTypeClustersStruct[numberOfLaserEffects];
		// One entry per line of every cluster, so addActiveLaser always has room.
		activeLasers = new Vector2[numberOfLaserEffects * laserTypeClustersStruct.maxNumberOfLaserLines];
		nActiveLasers = 0;

		for(int i = 0; i < laserTypeCluster.Length; i++)
		{
			laserTypeCluster[i].init();
		}
	}

	/// <summary>
	/// If every line of this laser type is busy, the new laser is not shown.
	/// </summary>
	public void createLaser(int laserIndex, Vector3 pos1, Vector3 pos2) //Turn on a new laser visualizer
	{
		int l = laserTypeCluster[laserIndex].getLine();

		if(l < 0)//All beams of this type are busy
			return;

		laserTypeCluster[laserIndex].activateLine(l, pos1, pos2);
		addActiveLaser(laserIndex, l);
	}

	/// <summary>
	/// Stores the cluster and line numbers as a Vector2; update casts them back to int.
	/// </summary>
	public void addActiveLaser(int clusterN, int lineN)
	{
		activeLasers[nActiveLasers++] = new Vector2(clusterN, lineN);
	}

	/// <summary>
	/// Lines that have switched off are removed with the same swap-with-last and step-back pattern
	/// used by timersStruct.tickAll.
	/// </summary>
	public void update()
	{
		for(int i = 0; i < nActiveLasers; i++)
		{
			laserTypeCluster[(int)activeLasers[i].x].laserTimedLines[(int)activeLasers[i].y].update();
			if(!laserTypeCluster[(int)activeLasers[i].x].laserTimedLines[(int)activeLasers[i].y].isOn())
			{
				activeLasers[i--] = activeLasers[--nActiveLasers];
			}
		}
	}

}
