/*
 * Records freehand strokes made with the mouse or the first touch inside a screen rectangle and
 * draws them live as VectorLine segments. Every point also goes into a two-dimensional array whose
 * row is the stroke number and whose column is the point index. InitRect or
 * InitRectWithOutCharacter must run after OnEnable before Update accepts input, and SaveWrite and
 * ReadLastWrite need the character stored there. SaveWrite serializes the whole array into one
 * WriteData row per student and character; ReadLastWrite and history item clicks deserialize a
 * row, and ReWriteFunction replays it point by point. nowSort links these steps: it is the current
 * stroke row while drawing and the replayed stroke count after a replay.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SimpleSQL;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

public class Write : MonoBehaviour {
	public Material lineMaterial;
	public Color writeColor=Color.green;
	public int maxPoints=1000;
	public int maxBi=50;
	public float lineWidth=4;
	/// <summary>
	/// This is the minimum distance in pixels between recorded points; Update compares the squared
	/// move against sqrMinPixelMove instead.
	/// </summary>
	public float minPixelMove=5;
	private Vector2 previousPosition;
	private float sqrMinPixelMove;
	private bool canDraw;
	private Rect zeroRect=new Rect(0,0,0,0);
	private Vector2[] linePoints;

	/// <summary>
	/// Rows are strokes and columns are points; unused cells stay null, and ReWriteFunction skips
	/// them.
	/// </summary>
	private Vector2Serializable[,] linePointss;

	private VectorLine line;
	/// <summary>
	/// lines holds strokes drawn by hand since the last clear, while relines holds those plus
	/// replayed ones, so ClearReWrite removes both kinds from the screen.
	/// </summary>
	private List<VectorLine> lines;

	private List<VectorLine> relines;

	private int lineIndex;
	public float speed=0.1f;

	private Vector3 area;
	public Rect rect;

	/// <summary>
	/// Row of the stroke being drawn, equal to the number of strokes stored; 0 means none yet.
	/// </summary>
	private int nowSort=0;
	private int loadSort;

	/// <summary>
	/// Update ignores input until this is set, and OnEnable allocates storage only while it is
	/// false; Hide clears it so the next enable starts over.
	/// </summary>
	public bool isInit=false;
	public GameObject target;
	public string message;

	public SimpleSQLManager sqlManager;

	public Character character;

	public string nowId;

	public string picPath;

	public UIGrid grid;
	public GameObject writeHisItem;

	/// <summary>
	/// Keeps the inspector width so that halving lineWidth on narrow screens never compounds.
	/// </summary>
	public float tlineWidth;

	public Resolution lastResolution;//上一次的分辨率

	/// <summary>
	/// Lets BinaryFormatter resolve only type names starting with Vector2Serializable, which covers
	/// the stored array; any other type in the data aborts Deserialize with a
	/// SerializationException.
	/// </summary>
	private sealed class LinePointsBinder : SerializationBinder {
		public override System.Type BindToType(string assemblyName, string typeName){
			if(typeName!=null&&typeName.StartsWith("Vector2Serializable")){
				return System.Type.GetType(typeName+", "+assemblyName);
			}
			throw new SerializationException(typeName);
		}
	}
	
	// Use this for initialization
	void Start () {

	}
	
	/// <summary>
	/// Each enable while isInit is false allocates fresh storage, dropping any strokes held in the
	/// old array and lists.
	/// </summary>
	void OnEnable()
	{
		if(!isInit){
			lastResolution=Screen.currentResolution;

			// The folder root depends on the code from Util.getSystemType; codes other than "2"
			// and "1" use the data path.
			if(Util.getSystemType().Equals("2")){
				picPath=Path.Combine(Application.temporaryCachePath,"writePic");
			}else if(Util.getSystemType().Equals("1")){
				picPath=Path.Combine(Application.temporaryCachePath,"writePic");
			}else{
				picPath=Path.Combine(Application.dataPath,"writePic");
			}


			


			if(!Directory.Exists(picPath)){
				Directory.CreateDirectory(picPath);
			}

			// With the defaults this is 50 stroke rows by 1000 points.
			linePointss=new Vector2Serializable[maxBi,maxPoints];

			lines=new List<VectorLine>();
			relines=new List<VectorLine>();
			sqrMinPixelMove=minPixelMove*minPixelMove;

			tlineWidth=lineWidth;

			sqlManager=GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_DBMANAGER).GetComponent<SimpleSQLManager>();
			sqlManager.CreateTable<WriteData>();
		}

	}

	/// <summary>
	/// On release, target receives message; a missing receiver is ignored.
	/// </summary>
	void OnPress(bool isPress){
		if(!isPress){
			Debug.Log(Screen.width);
			if(target!=null){
				target.SendMessage(message,SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	public void Hide(){
		isInit=false;
	}

	/// <summary>
	/// Stores the character and turns the collider box into a screen rect: the centre is projected
	/// through the UI camera, and the size is scaled by screen size over the reference resolution
	/// and by localScale. For example, at a ratio of 2 a collider 300 wide at scale 1 gives a rect
	/// 600 wide that starts 300 pixels left of the centre. Without a UI camera isInit stays false,
	/// so input is ignored.
	/// </summary>
	public void InitRect(Character c){
		character=c;
		if(UICamera.currentCamera!=null){
			area=UICamera.currentCamera.WorldToScreenPoint(gameObject.transform.TransformPoint(gameObject.GetComponent<BoxCollider>().center));

			float heightRatio=float.Parse(Screen.height.ToString())/GlobalStaticParameter.GLOBAL_RESOLUTION_HEIGHT;
			float widthRatio=float.Parse(Screen.width.ToString())/GlobalStaticParameter.GLOBAL_RESOLUTION_WIDTH;
			rect=new Rect(area.x-gameObject.GetComponent<BoxCollider>().size.x/2*widthRatio*gameObject.transform.localScale.x,area.y-gameObject.GetComponent<BoxCollider>().size.y/2*heightRatio*gameObject.transform.localScale.y,gameObject.GetComponent<BoxCollider>().size.x*widthRatio*gameObject.transform.localScale.x,gameObject.GetComponent<BoxCollider>().size.y*heightRatio*gameObject.transform.localScale.y);
			

			isInit=true;

			// At exactly 1024 pixels wide neither branch runs, and lineWidth keeps its last value.
			if(Screen.width<1024){
				lineWidth=tlineWidth/2;
			}
			if(Screen.width>1024){
				lineWidth=tlineWidth;
			}
		}else{
			isInit=false;
		}
	}

	/// <summary>
	/// Works like InitRect but keeps the current character, which SaveWrite and ReadLastWrite still
	/// need.
	/// </summary>
	public void InitRectWithOutCharacter(){
		if(UICamera.currentCamera!=null){
			area=UICamera.currentCamera.WorldToScreenPoint(gameObject.transform.TransformPoint(gameObject.GetComponent<BoxCollider>().center));
			
			float heightRatio=float.Parse(Screen.height.ToString())/GlobalStaticParameter.GLOBAL_RESOLUTION_HEIGHT;
			float widthRatio=float.Parse(Screen.width.ToString())/GlobalStaticParameter.GLOBAL_RESOLUTION_WIDTH;
			rect=new Rect(area.x-gameObject.GetComponent<BoxCollider>().size.x/2*widthRatio*gameObject.transform.localScale.x,area.y-gameObject.GetComponent<BoxCollider>().size.y/2*heightRatio*gameObject.transform.localScale.y,gameObject.GetComponent<BoxCollider>().size.x*widthRatio*gameObject.transform.localScale.x,gameObject.GetComponent<BoxCollider>().size.y*heightRatio*gameObject.transform.localScale.y);
			
			
			isInit=true;
			
			if(Screen.width<1024){
				lineWidth=tlineWidth/2;
			}
			if(Screen.width>1024){
				lineWidth=tlineWidth;
			}
		}else{
			isInit=false;
		}
	}


	/// <summary>
	/// Recomputes rect and lineWidth for a new resolution without changing isInit.
	/// </summary>
	private void ResetRect(){
		if(UICamera.currentCamera!=null){
			area=UICamera.currentCamera.WorldToScreenPoint(gameObject.transform.TransformPoint(gameObject.GetComponent<BoxCollider>().center));
			
			float heightRatio=float.Parse(Screen.height.ToString())/GlobalStaticParameter.GLOBAL_RESOLUTION_HEIGHT;
			float widthRatio=float.Parse(Screen.width.ToString())/GlobalStaticParameter.GLOBAL_RESOLUTION_WIDTH;
			rect=new Rect(area.x-gameObject.GetComponent<BoxCollider>().size.x/2*widthRatio*gameObject.transform.localScale.x,area.y-gameObject.GetComponent<BoxCollider>().size.y/2*heightRatio*gameObject.transform.localScale.y,gameObject.GetComponent<BoxCollider>().size.x*widthRatio*gameObject.transform.localScale.x,gameObject.GetComponent<BoxCollider>().size.y*heightRatio*gameObject.transform.localScale.y);
			
			
			if(Screen.width<1024){
				lineWidth=tlineWidth/2;
			}
			if(Screen.width>1024){
				lineWidth=tlineWidth;
			}
		}
	}

	/// <summary>
	/// Shows up to five of the newest rows for the pair, newest first, as grid items; clicking an
	/// item loads its row. Old items are found by their BoxCollider.
	/// </summary>
	private void getWriteHis(string cid,string sid){
		string sql=" select * from WriteData where cid=? and sid=? order by CreateTime desc limit 5";
		List<WriteData> his=sqlManager.Query<WriteData>(sql,cid,sid);

		BoxCollider[] bcs=grid.GetComponentsInChildren<BoxCollider>();

		foreach(BoxCollider bc in bcs){
			// DestroyImmediate removes them now, so the Reposition in this same frame doesn't lay
			// out removed items.
			DestroyImmediate(bc.gameObject);
		}

		foreach(WriteData wd in his){
			GameObject item=Instantiate(writeHisItem) as GameObject;
			item.transform.parent=grid.gameObject.transform;
			item.transform.localPosition=new Vector3(0,0,0.5f);
			item.transform.localRotation=Quaternion.identity;
			item.transform.localScale=new Vector3(50,50,1);

			StartCoroutine(getHisPic(item,wd));
			// StartCoroutine runs getHisPic up to its first yield, so an item with an empty Path
			// is already destroyed here and this Unity null check skips it.
			if(item!=null){
				UIEventListener listener = UIEventListener.Get(item);
				listener.onClick=HisItemClick;
				listener.parameter=wd;
			}
		
		}

		grid.Reposition();
	}

	/// <summary>
	/// Loads the stored PNG into the item's UITexture through a file URL; an empty Path or a load
	/// error destroys the item, and the grid is laid out again either way.
	/// </summary>
	IEnumerator getHisPic(GameObject go,WriteData wd){
		if(wd.Path!=null&&!wd.Path.Equals(string.Empty)){
			string filePath; 
			if(Util.getSystemType().Equals("2")){
				filePath="file:///"+wd.Path;
			}else if(Util.getSystemType().Equals("1")){
				filePath="file://"+wd.Path;
			}else{
				filePath="file://"+wd.Path;
			}
			WWW www=new WWW(filePath);
			
			while(!www.isDone){
				yield return null;
			}
			if(www.error!=null){
				Debug.Log(www.error);
				DestroyImmediate(go);
			}
			if(go!=null&&www.texture!=null){
				go.GetComponent<UITexture>().mainTexture=www.texture;
			}
		}else{
			DestroyImmediate(go);
		}
		
		grid.Reposition();
	}

	/// <summary>
	/// Stops any replay, removes every drawn line, loads the clicked row's strokes and replays
	/// them; nowId becomes that row's Id.
	/// </summary>
	private void HisItemClick(GameObject go){
		StopCoroutine("ReWriteFunction");
		WriteData data=go.GetComponent<UIEventListener>().parameter as WriteData;

		foreach(VectorLine l in lines){
			Destroy(l.vectorObject);
		}

		foreach(VectorLine l in relines){
			Destroy(l.vectorObject);
		}
		
		relines=new List<VectorLine>();
		this.linePointss=new Vector2Serializable[maxBi,maxPoints];

		
		
		MemoryStream stream=new MemoryStream();
		BinaryFormatter binFormat=new BinaryFormatter();
		binFormat.Binder=new LinePointsBinder();
		stream.Write(data.Data,0,data.Data.Length);
		// Rewinds after writing so Deserialize reads from the first byte.
		stream.Position=0;
		this.linePointss=(Vector2Serializable[,])binFormat.Deserialize(stream);

		this.nowId=data.Id.ToString();

		ReWrite();
	}

	void OnDestroy(){
		ClearWrite();
	}

	/// <summary>
	/// Stops any replay and empties all stroke storage; with nowSort at 0 the next stroke uses row
	/// 1.
	/// </summary>
	public void ClearWrite(){
		StopCoroutine("ReWriteFunction");
		nowId=string.Empty;
		if(lines!=null)
			foreach(VectorLine l in lines){
				Destroy(l.vectorObject);
			}
		if(relines!=null)
			foreach(VectorLine l in relines){
			Destroy(l.vectorObject);
		}
		lines=new List<VectorLine>();
		relines=new List<VectorLine>();
		linePointss=new Vector2Serializable[maxBi,maxPoints];
		nowSort=0;
	}

	/// <summary>
	/// Removes replayed and hand-drawn lines from the screen and empties the array; the lines list
	/// itself is not emptied here.
	/// </summary>
	public void ClearReWrite(){
		foreach(VectorLine l in relines){
			Destroy(l.vectorObject);
		}
		relines=new List<VectorLine>();
		linePointss=new Vector2Serializable[maxBi,maxPoints];
		nowSort=0;
	}
	
	/// <summary>
	/// nowSort restarts at 0 because ReWriteFunction counts it up again for each replayed stroke.
	/// The coroutine is started by name so that StopCoroutine("ReWriteFunction") elsewhere can stop
	/// it.
	/// </summary>
	public void ReWrite(){
		loadSort=nowSort;
		nowSort=0;
		StartCoroutine("ReWriteFunction");


	}
	
	/// <summary>
	/// Replaces the pair's stored row in four steps: delete it, insert a new row with a temporary
	/// picture path, read the new row back for its Id, then point Path at the Id's PNG in picPath
	/// (12.png for Id 12). The whole array is serialized, empty cells included.
	/// </summary>
	public void SaveWrite(){
		//存储手写点
		MemoryStream stream=new MemoryStream();
		BinaryFormatter binFormat=new BinaryFormatter();
		binFormat.Serialize(stream, linePointss);

		// GetBuffer returns the stream's internal buffer, which can be longer than the serialized
		// bytes, and that whole buffer is stored.
		byte[] buf=stream.GetBuffer();

		Student student=GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>().Student;

		string delsql="delete from WriteData where Sid = ? and Cid = ?";
		sqlManager.Execute(delsql,student.Sid,character.Id);

		string sql="insert into WriteData (Sid,Cid,Text,Path,Data,CreateTime) values (?,?,?,?,?,?)";
		sqlManager.Execute(sql,student.Sid,character.Id,character.Source,Path.Combine(picPath,"temp.png"),buf,Util.GetTimeStamp());

		string findsql="select * from WriteData where Sid = ? and Cid = ? order by CreateTime desc";
		// Takes this student's row for this character, the one just added.
		WriteData wd=sqlManager.Query<WriteData>(findsql,student.Sid,character.Id)[0];

		string updatesql="update WriteData set path=? where id=?";
		sqlManager.Execute(updatesql,Path.Combine(picPath,wd.Id+".png"),wd.Id);

		nowId=wd.Id.ToString();
	}

	void ClearNow(){
	}
	
	public void callback(){
		Debug.Log("ret");
	}

	/// <summary>
	/// Captures rect from the screen as a PNG named after id. The panel's alpha is 0 while the
	/// frame renders, and ReadPixels runs at end of frame once rendering is finished. Width and
	/// height are rounded up, so 599.5 becomes 600.
	/// </summary>
	IEnumerator SaveWritePic(string id){
		gameObject.GetComponent<UIPanel>().alpha=0;
		yield return new WaitForEndOfFrame ();
		int width = Mathf.CeilToInt(rect.width);
		int height = Mathf.CeilToInt(rect.height);	
		Texture2D pic = new Texture2D (width, height, TextureFormat.RGB24, false);
		pic.ReadPixels (rect, 0, 0,false);
		gameObject.GetComponent<UIPanel>().alpha=1;
		
		byte[] byt = pic.EncodeToPNG ();
		File.WriteAllBytes(Path.Combine(picPath,id+".png"),byt);
	}

	/// <summary>
	/// Loads the pair's stored strokes and replays them. When no row exists or strokes are on
	/// screen (nowSort not 0), the current drawing is saved first, so the replay shows it. With
	/// nowSort at 0 and a stored row, the stored row is shown as it is.
	/// </summary>
	public void ReadLastWrite(){
		//读取SQLite的上一次手写点
		StopCoroutine("ReWriteFunction");
		foreach(VectorLine l in lines){
			Destroy(l.vectorObject);
		}
		foreach(VectorLine l in relines){
			Destroy(l.vectorObject);
		}
		relines=new List<VectorLine>();

		Student student=GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>().Student;

		string sql="select * from WriteData where Sid = ? and Cid = ?";
		List<WriteData> wds=sqlManager.Query<WriteData>(sql,student.Sid,character.Id);

		if(wds==null||(wds!=null&&wds.Count==0)||nowSort!=0){
			SaveWrite();
			wds=sqlManager.Query<WriteData>(sql,student.Sid,character.Id);
		}


		this.linePointss=new Vector2Serializable[maxBi,maxPoints];
		WriteData wd=sqlManager.Query<WriteData>(sql,student.Sid,character.Id)[0];
		MemoryStream stream=new MemoryStream();
		BinaryFormatter binFormat=new BinaryFormatter();
		binFormat.Binder=new LinePointsBinder();
		stream.Write(wd.Data,0,wd.Data.Length);
		stream.Position=0;
		this.linePointss=(Vector2Serializable[,])binFormat.Deserialize(stream);

		this.nowId=wd.Id.ToString();

		ReWrite();
		
	}

	public void ReadWritecallback(string s){

	}
	
	/// <summary>
	/// Replays strokes from row 1 on, waiting about speed seconds between points; nowSort counts
	/// the replayed strokes, so a new stroke is stored after them.
	/// </summary>
	private IEnumerator ReWriteFunction(){
		float lastTime=0;
		float nowTime=0;
		float delayTime=0;
		
		Vector2[] rlinePoints;
		VectorLine rline;
		// Row 0 is skipped; a row counts as a stroke only when its first point is set, and null or
		// zero points inside it are passed over.
		for(int j=1;j<linePointss.GetLength(0);j++){
			rlinePoints=new Vector2[maxPoints];
			if(linePointss[j,0]!=null){
				rlinePoints[0]=new Vector2(linePointss[j,0].X,linePointss[j,0].Y);
				nowSort++;
				rline=new VectorLine("DrawnLine",rlinePoints,writeColor,lineMaterial,lineWidth,LineType.Continuous,Joins.Weld);
				relines.Add(rline);
				for(int i=0;i<linePointss.GetLength(1);i++){
					if(linePointss[j,i]!=null){
						if(linePointss[j,i]!=null){
							Vector2 toDraw=new Vector2(linePointss[j,i].X,linePointss[j,i].Y);
							if(toDraw!=Vector2.zero){
								lastTime=Time.time;
								// The first point only resets the line; from the second point on,
								// segment i-1 to i is drawn, one segment per wait.
								if(i==0){
									rline.ZeroPoints();
									rlinePoints[i]=toDraw;
									rline.minDrawIndex=i;
								}else{
									rlinePoints[i]=toDraw;
									rline.minDrawIndex=i-1;
									rline.maxDrawIndex=i;
									rline.Draw();
								}
								
								
								nowTime=Time.time;
								// Time.time doesn't change within a frame, so the elapsed time is
								// 0 and each point waits the full speed; at 0.1 a 40-point stroke
								// takes about 4 seconds.
								delayTime=speed-(nowTime-lastTime);
								if(delayTime<0){
									delayTime=0;
								}
								yield return new WaitForSeconds(delayTime);
							}
						}
					}
					
				}
			}
		}
	}

	// Update is called once per frame
	void Update () {
		// Runs before the isInit check, so rect follows resolution changes even while input is
		// off.
		if(!Screen.currentResolution.width.Equals(lastResolution.width)||!Screen.height.Equals(lastResolution.height)){
			ResetRect();
		}
		if(!isInit){
			return;
		}
		 

		Vector2 pos=Input.mousePosition;

		// When a touch is present, the first touch replaces the mouse position.
		if(Input.touchCount>0){
			Touch touch=Input.GetTouch(0);
			pos=touch.position;
		}
		
		// A stroke that leaves the rect stops gaining points; when it comes back, the next point
		// joins straight to the last one recorded inside.
		if(!rect.Contains(pos)){
			return;
		}
		
		// Row 0 is never written, so maxBi-1 strokes fill the array; a further stroke is not
		// started.
		if(nowSort>=maxBi-1 && (Input.GetMouseButtonDown(0) || (Input.touchCount>0 && Input.GetTouch(0).phase == TouchPhase.Began))){
			// Clearing canDraw also keeps a later drag from extending the previous stroke.
			canDraw=false;
			return;
		}

		if (Input.GetMouseButtonDown(0)){
			// The increment selects the new stroke's row before any point is written.
			nowSort++;
			linePoints=new Vector2[maxPoints]; //refresh all the previously saved values (just set them to 0)
			linePoints[0]=pos;
			linePointss[nowSort,0]=new Vector2Serializable(pos.x,pos.y);
			line=new VectorLine("DrawnLine",linePoints,writeColor,lineMaterial,lineWidth,LineType.Continuous,Joins.Weld);//Initialize a new Line
			lines.Add(line);	//Add it to the Line list
			relines.Add(line);
			line.ZeroPoints(); //will only draw line points (without this, line would still draw past 0.0 to maxPoints if they aren't overwritten)
			line.minDrawIndex=0;
			previousPosition=linePoints[0]=pos;
			lineIndex=0;
			canDraw=true;
		}else if (Input.GetMouseButton(0)){
			Vector2 delta=pos-previousPosition;
			// With minPixelMove 5 the threshold is 25: a move of (3,4) gives 25 and is skipped,
			// while (3,5) gives 34 and is recorded.
			if(delta.sqrMagnitude > sqrMinPixelMove && canDraw){
				previousPosition=linePoints[++lineIndex]=pos;
				linePointss[nowSort,lineIndex]=new Vector2Serializable(pos.x,pos.y);
				line.minDrawIndex=lineIndex-1;	//Only want to draw the latest line point, for efficiency
				line.maxDrawIndex=lineIndex;
				// Stopping at maxPoints-1 keeps ++lineIndex inside both arrays; with 1000 the last
				// point goes to index 999.
				if(lineIndex>=maxPoints-1){
					canDraw=false;
				}
				line.Draw();
			}
		}

		if(Input.touchCount>0){
			Touch touch=Input.GetTouch(0);
			// A touch that starts a stroke goes through the same steps as a mouse press, unless the
			// press simulated from that touch has already started it.
			if(touch.phase == TouchPhase.Began && !Input.GetMouseButtonDown(0)){
				nowSort++;
				linePoints=new Vector2[maxPoints]; //refresh all the previously saved values (just set them to 0)
				linePoints[0]=pos;
				linePointss[nowSort,0]=new Vector2Serializable(pos.x,pos.y);
				line=new VectorLine("DrawnLine",linePoints,writeColor,lineMaterial,lineWidth,LineType.Continuous,Joins.Weld);//Initialize a new Line
				lines.Add(line);	//Add it to the Line list
				relines.Add(line);
				line.ZeroPoints(); //will only draw line points (without this, line would still draw past 0.0 to maxPoints if they aren't overwritten)
				line.minDrawIndex=0;
				previousPosition=linePoints[0]=pos;
				lineIndex=0;
				canDraw=true;
			}else{
				if( touch.phase == TouchPhase.Moved){
					Vector2 delta=pos-previousPosition;
					// If a simulated mouse drag already stored this position, previousPosition
					// equals pos, the delta is 0 and no duplicate point is added.
					if(delta.sqrMagnitude > sqrMinPixelMove && canDraw){
						previousPosition=linePoints[++lineIndex]=pos;
						linePointss[nowSort,lineIndex]=new Vector2Serializable(pos.x,pos.y);
						line.minDrawIndex=lineIndex-1;	//Only want to draw the latest line point, for efficiency
						line.maxDrawIndex=lineIndex;
						if(lineIndex>=maxPoints-1){
							canDraw=false;
						}
						line.Draw();
					}
				}
			}
		}
	}
}
