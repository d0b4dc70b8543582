/*
 * Builds and runs a scrolling track. Serialize creates track segments and map elements from level
 * JSON, and AddCar registers the player car (the host) and the AI cars. InitPlayers parks AI cars
 * off the road, and InitAIWave then places them on it one wave at a time. While playing, each
 * LateUpdate enters the next stored element once the host is within ActivateRange and destroys
 * entered elements the host has left more than DestroyRange behind. It also measures progress
 * toward the terminal and moves segments forward in a ring ahead of the host. KillOneAI places the
 * next wave once the current one is all killed, and ToJson writes the scene back in the format
 * Serialize reads.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class GameWorldMap : MonoBehaviour
{
    /// <summary>
    /// Total AI cars created by InitPlayers across all waves; only ever incremented.
    /// </summary>
    public int AICount = 0;
    /// <summary>
    /// 1-based wave last handled by InitAIWave; 0 before its first call.
    /// </summary>
    private int CurrentAIWave = 0;
    private int CurrentAICount = 0;
    private int CurrentAIKIlled = 0;
    /// <summary>
    /// One inner list per wave, in the order of the '_'-separated groups given to InitPlayers.
    /// </summary>
    private List<List<CarAI>> CarAIs = new List<List<CarAI>>();
    /// <summary>
    /// Per-wave direction codes parallel to CarAIs; empty when InitPlayers gets no direction
    /// string, in which case InitAIWave treats every code as 0.
    /// </summary>
    private List<List<int>> CarDirections = new List<List<int>>();
    /// <summary>
    /// Set by SetFrontConeAreaAISkillHint to the car it highlighted, or null when none was.
    /// </summary>
    private Car NearestCar = null;
    private bool IsShowTutorialT = false;

    public float cycleMapViewDistance = 100f;

    private float TrapAPRatio = 1f;

    /// <summary>
    /// Z at which gameProgress reaches 1; Serialize sets it to the nearest Terminal element's z
    /// plus 1, or float.MaxValue when the level has none.
    /// </summary>
    public float length = float.MaxValue;
    public string defaultTireEffectName = string.Empty;
    public string defaultTireTraceName = string.Empty;

    /// <summary>
    /// 是否完成当前游戏，是否能触发下一场游戏
    /// </summary>
    public Action onGameCompleted;

    private Transform mMapSegmentsNode;
    private Transform mMapElementsNode;

    /// <summary>
    /// Elements already entered and not yet destroyed; LateUpdate prunes it.
    /// </summary>
    private List<MapElement> mActivateds = new List<MapElement>();
    private List<Car> mCars = new List<Car>();
    
    public float ActivateRange = 100f;
    public float DestroyRange = 25f;

    public float mapLength;
    public float gameProgress;

    public Transform mapSegmentsNode
    {
        get
        {
            if (!mMapSegmentsNode)
            {
                mMapSegmentsNode = YHUtils.AddChild(new GameObject("MapSegments"), transform).transform;
            }
            return mMapSegmentsNode;
        }
    }
    public Transform mapElementsNode
    {
        get
        {
            if (!mMapElementsNode)
            {
                mMapElementsNode = YHUtils.AddChild(new GameObject("MapElements"), transform).transform;
            }
            return mMapElementsNode;
        }
    }
    public List<Car> cars
    {
        get { return mCars; }
    }

    private bool mIsPlaying;

    /// <summary>
    /// Elements are kept in JSON order and mMapElementIndex is the next to enter; only that one is
    /// tested, so an element far ahead holds back every later one, which is why ToJson writes them
    /// sorted by z.
    /// </summary>
    int mMapElementLength;
    int mMapElementIndex;
    MapElement[] mMapElements;

    private Car mHost;
    private Transform mHostTrans;

    /// <summary>
    /// Segments reused as a ring: the running index modulo the length picks the next one to move
    /// forward.
    /// </summary>
    private MapSegmentObject[] mMapSegmentBuffer;
    private int mMapSegmentBufferIndex;

    /// <summary>
    /// Z where the next recycled segment will be placed.
    /// </summary>
    private float mCycleMapFillLength;

    /// <summary>
    /// Spawn grid: aiGenerateWidth is split into this many lanes, e.g. 8 over 7 lanes gives lanes
    /// about 1.14 apart, centred on x 0.
    /// </summary>
    public int aiGenerateWidthSegments = 7;
    public float aiGenerateWidth = 8f;
    public float aiGenerateGridHeight = 8f;
    public float aiGenerateOffsetZ = 4f;

    void LateUpdate()
    {
        if (mIsPlaying && mHostTrans)
        {
            float hostPosz = mHostTrans.localPosition.z;

            // 回收不需要的 MapElement
            for (int i = 0, length = mActivateds.Count; i < length; i++)
            {
                if (mActivateds[i])
                {
                    // Elements whose refz is 999999 never pass this test, so they are never
                    // destroyed here.
                    if (hostPosz - mActivateds[i].refz > DestroyRange)
                    {
                        Destroy(mActivateds[i].gameObject);
                        mActivateds.RemoveAt(i);
                        break;
                    }
                }
                else
                {
                    mActivateds.RemoveAt(i);
                    break;
                }
            }

            // 检测是否有即将进入区域的 MapElement
            if (mMapElementIndex < mMapElementLength)
            {
                // At most one element enters per frame, and only the next in stored order.
                if (mMapElements[mMapElementIndex].transform.localPosition.z - hostPosz < ActivateRange)
                {
                    mMapElements[mMapElementIndex].Enter();
                    mActivateds.Add(mMapElements[mMapElementIndex]);
                    mMapElementIndex += 1;
                }
            }

            // 计算游戏已经进行的长度
            gameProgress = hostPosz / length;
            if (gameProgress > 1f)
            {
                // Progress is clamped to 1 only when a handler is set, and the handler runs again
                // on every frame that progress is recomputed above 1, until mIsPlaying turns
                // false.
                if (onGameCompleted != null)
                {
                    gameProgress = 1f;
                    onGameCompleted();
                }
            }

            // 视野范围内开始更新通行地图
            while (mCycleMapFillLength < hostPosz + cycleMapViewDistance)
            {
                MapSegmentObject segment = mMapSegmentBuffer[mMapSegmentBufferIndex % mMapSegmentBuffer.Length];
                segment.segmentObject.transform.localPosition = new Vector3(0, 0, mCycleMapFillLength);
                mCycleMapFillLength += segment.length;
                mMapSegmentBufferIndex += 1;
            }
        }
    }

    /// <summary>
    /// Play。
    /// </summary>
    public void Play()
    {
        mIsPlaying = true;
        // AI cars still parked at y -100 by InitPlayers stay static; only cars at or above -80,
        // i.e. already on the road, start moving. The host is made dynamic regardless.
        foreach (Car c in mCars)
        {
            if (c.transform.position.y >= -80)
            {
                c.ToDynamic();
            }
        }
        mHost.ToDynamic();
    }

    /// <summary>
    /// Stop
    /// </summary>
    public void Stop()
    {
        mIsPlaying = false;
    }

    /// <summary>
    /// Resumes after the host is revived: unlike Play, every non-host car is made dynamic wherever
    /// it is.
    /// </summary>
    public void StartByReborn()
    {
        mIsPlaying = true;
        foreach (Car c in mCars)
        {
            if (!c.IsHost)
            {
                c.ToDynamic();
            }
        }
        mHost.ToDynamic();
    }

    /// <summary>
    /// 当主机死亡时，游戏停止
    /// </summary>
    public void StopByHostDie()
    {
        mIsPlaying = false;
        // Freezes only the AI cars with ToStatic(1); the host is left as it is.
        foreach (Car c in mCars)
        {
            if(!c.IsHost)
            {
                c.ToStatic(1);
            }
        }
    }

    /// <summary>
    /// Waves are separated by '_' and template ids by ','; e.g. "a,b_c" gives two cars in wave 1
    /// and one in wave 2. Each car is parked at x 100, y -100 and z 5000 times its global creation
    /// index, below the -80 line that Play checks.
    /// </summary>
    private void InitPlayers(string AIs)
    {
        string[] aiWaves = AIs.Split('_');
        
        int aiCreateIndex = 0;
        AITemplate tp = null;
        for (int i = 0; i < aiWaves.Length; i++)
        {
            List<CarAI> carAIList = new List<CarAI>();
            string[] ais = aiWaves[i].Split(',');
            for (int j = 0; j < ais.Length; j++)
            {
                aiCreateIndex++;
                tp = AITemplate.Tem(ais[j]);
                CarAI ai = CarAI.Create(this, tp);
                ai.transform.position = new Vector3(100, -100, 5000 * aiCreateIndex);

                carAIList.Add(ai);
                AICount++;
            }

            CarAIs.Add(carAIList);
        }

        // Set to 0 because InitAIWave increments it before use, so wave 1 gets placed.
        CurrentAIWave = 0;
        InitAIWave();
    }

    /// <summary>
    /// AIsDir must have the same wave count and per-wave counts as AIs, or the indexing throws, and
    /// each entry must be an integer for int.Parse. An empty AIsDir falls back to the other
    /// overload, which ignores AIsSpecificType.
    /// </summary>
    public void InitPlayers(string AIs,string AIsDir, string AIsSpecificType)
    {
        if (AIsDir == string.Empty)
        {
            InitPlayers(AIs);
            return;
        }
        
        string[] aiWaves = AIs.Split('_');
        string[] aiDirWaves = AIsDir.Split('_');
        string[] typeWaves = AIsSpecificType.Split('_');
        
        int aiCreateIndex = 0;
        AITemplate tp = null;
        for (int i = 0; i < aiWaves.Length; i++)
        {
            List<CarAI> carAIList = new List<CarAI>();
            List<int> carAIDirList = new List<int>();
            string[] ais = aiWaves[i].Split(',');
            string[] aisDir = aiDirWaves[i].Split(',');

            for (int j = 0; j < ais.Length; j++)
            {
                aiCreateIndex++;
                tp = AITemplate.Tem(ais[j]);
                CarAI ai = CarAI.Create(this, tp);
                ai.transform.position = new Vector3(100, -100, 5000 * aiCreateIndex);
                // Types apply by global creation index across all waves: with "x_y" the first two
                // cars created get x and y, and later ones keep their template's type.
                if (aiCreateIndex <= typeWaves.Length)
                    ai.ResetVehicleType(typeWaves[aiCreateIndex - 1]);
                
                carAIList.Add(ai);
                carAIDirList.Add(int.Parse(aisDir[j]));
                AICount++;
            }

            CarAIs.Add(carAIList);
            CarDirections.Add(carAIDirList);
        }

        CurrentAIWave = 0;
        InitAIWave();
    }

    public void InitAIWave()
    {
        // Counters reset before the range check, so past the last wave nothing is placed and both
        // counts stay 0.
        CurrentAIWave += 1;
        CurrentAIKIlled = 0;
        CurrentAICount = 0;

        if (CurrentAIWave > CarAIs.Count)
            return;

        // With the defaults, width is about 1.14 and aiMinX about -3.43, so lane 0 sits at -3.43
        // and lane 6 at +3.43.
        float width = aiGenerateWidth / aiGenerateWidthSegments;
        float aiMinX = (width - aiGenerateWidth) * 0.5f;
        float aiOffsetZ = aiGenerateOffsetZ;

        List<int> laneOrder = new List<int>(aiGenerateWidthSegments);
        int index = 0;
        // Inserting each lane at a random position among those so far gives a random order of
        // lanes 0 to N-1; AIs take distinct lanes until there are more AIs than lanes, when i %
        // Count reuses them.
        for (int i = 0; i < aiGenerateWidthSegments; i++)
        {
            index = UnityEngine.Random.Range(0, i + 1);
            laneOrder.Insert(index, i);
        }

        int waveIndex = CurrentAIWave - 1;

        List<CarAI> aiList = CarAIs[waveIndex];
        List<int> aiDirs = (CarDirections.Count > 0 ? CarDirections[waveIndex] : new List<int>());
        CarAI ai = null;
        float hostPosZ = mHost ? mHost.transform.position.z : 0;
        bool needAccelerate = false;
        int aiDir = 0;
        for (int i = 0; i < aiList.Count; i++)
        {
            aiDir = (aiDirs.Count > 0 ? aiDirs[i] : 0);
            
            // Code 1 never accelerates, -1 always does, and any other code has even odds; wave 1
            // never accelerates.
            needAccelerate = (aiDir != 1 && (aiDir == -1 || UnityEngine.Random.Range(0f, 1f) > 0.5f));
            if (CurrentAIWave == 1)
                needAccelerate = false;

            // With grid height 8, wave 1 cars start 5.36 ahead of the host. In later waves,
            // accelerating cars start 4 behind, and AddAIOnRoad moves them 10 further back behind
            // a jump board. The rest start 8*(4+i) ahead, e.g. 32, 40, 48.
            aiOffsetZ = hostPosZ + (CurrentAIWave == 1 ? aiGenerateGridHeight * 0.67f : (needAccelerate ? -aiGenerateGridHeight * 0.5f : aiGenerateGridHeight * (4 + i)));

            // Starting 120 up lets AddAIOnRoad's downward ray reach the road.
            Vector3 pos = new Vector3(GetAIPosX(aiMinX + laneOrder[i % laneOrder.Count] * width), 120f, aiOffsetZ);

            ai = aiList[i];
            AddAIOnRoad(ai, pos, needAccelerate);

            CurrentAICount++;

            // Wave 1 waits for Play to start moving; later waves arrive mid-game, so they are made
            // dynamic here.
            if (CurrentAIWave > 1)
            {
                ai.ToDynamic();

                if (needAccelerate)
                    ai.StartAccelerate(2.5f, 4.0f);
            }
        }
    }

    /// <summary>
    /// 获取生成AI的X坐标
    /// </summary>
    /// <param name="x">预设中心位置</param>
    private float GetAIPosX(float x)
    {
        if (!mHostTrans)
            return x;

        float posx = x;
        // Spawns within 3 units of the host's x move 3 away from the side they were on; e.g. host
        // at 0 turns x 1 into -2 and x -1 into 2.
        if (Mathf.Abs(posx - mHostTrans.position.x) < 3)
        {
            posx += (posx > mHostTrans.position.x ? -3 : 3);
        }
        return posx;
    }

    private void AddAIOnRoad(CarAI ai, Vector3 pos, bool needAccelerate)
    {
        RaycastHit hit;
        Ray ray = new Ray(pos, -Vector3.up);
        // Casts 200 units straight down onto the Road layer, e.g. from y 120 down to y -80.
        if (Physics.Raycast(ray, out hit, 200f, LayerMask.GetMask("Road")))
        {
            float yOffset = (hit.point - pos).y;
            pos.y += yOffset;

            // The jump board sits one unit above the road, with the AI 10 units behind it in z so
            // it drives onto the board.
            if (needAccelerate)
            {
                Transform accelerator = YHUtils.Instantiate("Entities/MapElement/Accelerator/jumpBoard03", mMapElementsNode).transform;
                pos.y++;
                accelerator.position = pos;
                pos.z -= 10f;
                ai.transform.position = pos;
            }
            ai.transform.position = pos;
        }
        else
        {
            // On a miss, the point moves 2.4 units (0.3 of the grid) back for accelerating AIs and
            // forward otherwise, then retries. The per-AI counter, which is not reset here, allows
            // 20 tries over that AI's life; after that the AI keeps its previous position.
            ai.ResetRoadSegCount += 1;
            if (ai.ResetRoadSegCount < 20)
            {
                Debug.Log("None Ground ...");
                pos.z -= (needAccelerate ? (aiGenerateGridHeight * 0.3f) : (aiGenerateGridHeight * -0.3f));
                AddAIOnRoad(ai, pos, needAccelerate);
            }
        }
    }

    /// <summary>
    /// Places the AI the way an accelerating spawn is placed, but relative to the host: a jump
    /// board half a grid behind and one unit above the host, and the AI 10 units further back.
    /// </summary>
    public void ResetAIPos(CarAI ai)
    {
        Vector3 pos = mHost.transform.position;
        pos.z -= aiGenerateGridHeight * 0.5f;
        pos.y += 1;

        Transform accelerator = YHUtils.Instantiate("Entities/MapElement/Accelerator/jumpBoard03", mMapElementsNode).transform;
        accelerator.position = pos;
        pos.z -= 10f;
        ai.transform.position = pos;
    }

    public void KillOneAI(string type)
    {
        GameManager.getInstance().KillAICountTotal += 1;
        if (type == "1")
        {
            GameManager.getInstance().KillAICountType1 += 1;
        }

        // When every AI of the current wave is killed, the next wave is placed at once.
        CurrentAIKIlled += 1;
        if (CurrentAIKIlled >= CurrentAICount)
        {
            InitAIWave();
        }
    }

    /// <summary>
    /// 根据玩家的车等级调整AI的伤害和移动速度等属性
    /// </summary>
    public void InitAIAttribute()
    {
        // Only entries that are CarAI are updated; the host is skipped.
        foreach (Car c in mCars)
        {
            var ai = c as CarAI;
            if (ai)
            {
                ai.InitAttributeByHost();
            }
        }
    }

    /// <summary>
    /// 返回玩家车的引用
    /// </summary>
    public Car GetHost()
    {
        return mHost;
    }

    public List<Car> GetOneAreaCar(Vector3 pos, float radius)
    {
        List<Car> carsInArea = new List<Car>();

        float sqrDistance = 0;
        foreach (Car c in mCars)
        {
            if (c != mHost && !c.die)
            {
                // The squared distance is tested against radius as given, so radius acts as a
                // squared distance, e.g. 25 covers 5 units. The host and dead cars are excluded.
                sqrDistance = Vector3.SqrMagnitude(c.transform.position - pos);
                if (sqrDistance <= radius)
                {
                    carsInArea.Add(c);
                }
            }
        }

        return carsInArea;
    }

    /// <summary>
    /// 返回范围内离主机最近的AI
    /// </summary>
    public Car GetNearestCarAI()
    {
        return NearestCar;
    }

    public Car GetHostTarget(Vector3 pos, float radius)
    {
        // As in GetOneAreaCar, radius is compared with a squared distance; a dead host gives null.
        var sqrDistance = Vector3.SqrMagnitude(pos - mHost.transform.position);
        if (sqrDistance <= radius && !mHost.die)
        {
            return mHost;
        }

        return null;
    }

    public void SetFrontConeAreaAISkillHint(Vector3 pos,float radius,bool show)
    {
        bool isNoHint = true;
        bool hintOne = false;

        float sqrDistance = 0;
        NearestCar = null;
        // Only the first live AI in mCars order that is within range and not behind pos gets the
        // hint and becomes NearestCar, so it is not necessarily the closest. Every other live AI
        // has its hint hidden, and continue keeps the chosen one from being hidden.
        foreach (Car c in mCars)
        {
            if (c != mHost && !c.die)
            {
                sqrDistance = Vector3.SqrMagnitude(c.transform.position - pos);
                if (sqrDistance <= radius)
                {
                    if (c.transform.position.z >= pos.z && show && !hintOne)
                    {
                        c.ShowSkillHint();
                        NearestCar = c;
                        isNoHint = false;
                        hintOne = true;
                        // While the T tutorial is unfinished, the board shows once with time
                        // slowed. IsShowTutorialT clears on a call that highlights nobody, so the
                        // board can show again later.
                        if (!TutorialHelper.GetTState() && !IsShowTutorialT)
                        {
                            IsShowTutorialT = true;
                            GameManager.getInstance().SlowTime(0.15f, 6f);
                            GameManager.getInstance().GetGameScene().ShowTutorialBoard("T");
                            GameManager.getInstance().FinishTutorialCallback = delegate()
                            {
                                if (!TutorialHelper.GetTState())
                                {
                                    GameManager.getInstance().GetGameScene().FinishTutorialT();
                                }
                            };
                        }
                        continue;
                    }
                }
                c.HideSkillHint();
            }
        }
        if (IsShowTutorialT && isNoHint)
        {
            IsShowTutorialT = false;
        }
    }

    public JsonData ToJson()
    {
        JsonData r = new JsonData();

        JsonData segments = new JsonData();
        segments.SetJsonType(JsonType.Array);
        foreach (Transform c in mapSegmentsNode)
        {
            JsonData ms = new JsonData();

            ms["path"] = c.name;
            // Truncated to int, matching Serialize's int read of posZ.
            ms["posZ"] = (int)c.localPosition.z;
            ms["length"] = GameWorldUtils.CalcMapSegmentLength(c.gameObject);

            segments.Add(ms);
        }
        r["MapSegments"] = segments;

        JsonData elements = new JsonData();
        elements.SetJsonType(JsonType.Array);

        List<MapElement> list = new List<MapElement>();

        var me = mapElementsNode.GetComponentsInChildren<MapElement>();
        foreach (var item in me)
        {
            list.Add(item);
        }

        // Sorted ascending by z, then x, then y, so that LateUpdate's one-at-a-time entry meets
        // elements in track order.
        list.Sort(delegate(MapElement item1, MapElement item2)
        {
            var p1 = item1.transform.localPosition;
            var p2 = item2.transform.localPosition;
            if (p1.z > p2.z)
            {
                return 1;
            }
            if (p1.z == p2.z)
            {
                if (p1.x > p2.x)
                {
                    return 1;
                }
                else if (p1.x == p2.x)
                {
                    if (p1.y > p2.y)
                    {
                        return 1;
                    }
                    else if (p1.y == p2.y)
                    {
                        return 0;
                    }
                }
            }

            return -1;
        });

        foreach (var item in list)
        {
            if (!item.NotToJson)
            {
                elements.Add(item.ToJson());
            }
        }

        r["MapElements"] = elements;

        return r;
    }

    public void Serialize(LevelInfoTemplate t, bool needShadowMap = true)
    {
        defaultTireEffectName = t.TireEffectName;
        defaultTireTraceName = t.TraceEffectName;

        var trapP1Template = GlobalTemplate.Tem("TrapP1");
        var trapP2Template = GlobalTemplate.Tem("TrapP2");
        var trapP1 = trapP1Template.value;
        var trapP2 = trapP2Template.value;
        // Computed before the JSON overload runs, because that overload multiplies each trap's AP
        // by it.
        TrapAPRatio = trapP1 + (GameManager.getInstance().CurrentLevel / 10) * trapP2;

        Serialize(LitJson.JsonMapper.ToObject(Resources.Load<TextAsset>(t.JsonName).text), needShadowMap);
    }

    public void Serialize(JsonData jsonData, bool needShadowMap)
    {
        JsonData ms = jsonData["MapSegments"];
        int sz = ms.Count;
        mMapSegmentBuffer = new MapSegmentObject[sz];
        for (int i = 0; i < sz; i++)
        {
            GameObject go = YHUtils.Instantiate(ms[i]["path"].ToString(), mapSegmentsNode);
            go.transform.localPosition = new Vector3(0, 0, (int)ms[i]["posZ"]);
            MapSegmentObject mso = new MapSegmentObject();
            mso.length = (int)ms[i]["length"];
            mso.segmentObject = go.transform;
            mMapSegmentBuffer[i] = mso;
        }

        // E.g. segments at 0 (length 50) and 50 (length 60): recycling starts at 110, and
        // mapLength becomes 110 plus the first segment's 50, i.e. 160, the shift ResetMapElement
        // applies.
        mapLength = mMapSegmentBuffer[sz - 1].segmentObject.localPosition.z + mMapSegmentBuffer[sz - 1].length;
        mCycleMapFillLength = mapLength;
        mapLength += mMapSegmentBuffer[0].length;

        JsonData me = jsonData["MapElements"];
        mMapElementLength = me.Count;
        // With no elements the array stays null; LateUpdate never indexes it because its index
        // test fails first.
        if (mMapElementLength > 0)
        {
            mMapElements = new MapElement[mMapElementLength];
        }

        // Reset so that reloading a level without a terminal does not keep a previous length.
        length = float.MaxValue;

        for (int i = 0; i < mMapElementLength; i++)
        {
            JsonData elementData = me[i];

            GameObject go = YHUtils.Instantiate(elementData["path"].ToString(), mapElementsNode);

            var mapEle = go.GetComponent<MapElement>();

            mapEle.Serialize(elementData);
            mMapElements[i] = mapEle;
            if (mapEle.type == MapElementType.Terminal)
            {
                length = Mathf.Min(length, mapEle.transform.position.z + 1f);
            }
            else if (mapEle.type == MapElementType.Trap)
            {
                mapEle.GetComponent<MapElementTrap>().AP *= TrapAPRatio;
            }
        }

        // ShadowMap is optional; width, height and offset must be JSON doubles for the casts.
        if (needShadowMap && jsonData.Keys.Contains("ShadowMap"))
        {
            JsonData sm = jsonData["ShadowMap"];
            GameWorldUtils.SetShadowMap(Resources.Load<Texture>(sm["path"].ToString()), (float)(double)sm["width"], (float)(double)sm["height"], (float)(double)sm["offset"]);
        }
    }

    public void AddCar(Car car)
    {
        // Any car that is not a CarAI is treated as the host. Registering the host hands it to
        // every AI already added, and AIs added later get it here directly.
        var ai = car as CarAI;

        car.defaultTireEffectName = defaultTireEffectName;
        car.defaultTireTraceName = defaultTireTraceName;

        if (ai)
        {
            ai.host = this.mHost;
        }
        else
        {
            mHost = car;
            mHostTrans = mHost.transform;

            foreach (CarAI item in mCars)
            {
                if (item)
                {
                    item.host = this.mHost;
                }
            }
        }
        mCars.Add(car);
    }

    public void RemoveCar(Car car)
    {
        if (car as CarHost)
        {
            mHost = null;
            mHostTrans = null;
        }
        mCars.Remove(car);
    }

    public void ResetMapElement(MapElement me, Action cb)
    {
        // Moves the element forward by mapLength, one full ring of segments, then runs cb.
        Vector3 v = me.transform.localPosition;
        v.z += mapLength;
        me.transform.localPosition = v;

        cb();
    }

    public class MapSegmentObject
    {
        public float length;
        public Transform segmentObject;
    }
}
