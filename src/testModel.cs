/*
 * Plain holder for three strings, each exposed through a get/set property with no checks.
 */
using UnityEngine;

public class testModel  {
	private string connectDb;
	private string doneDb;
	private string requestTime;

	/// <summary>
	/// All three fields stay null until set.
	/// </summary>
	public testModel(){

	}

	public string ConnectDb{
		set{
			this.connectDb = value;
		}
		get{
			return this.connectDb;
		}
	}

	public string RequestTime{
		set{
			this.requestTime = value;
		}
		get{
			return this.requestTime;
		}
	}

	public string DoneDb{
		set{
			this.doneDb = value;
		}
		get{
			return this.doneDb;
		}
	}

}
