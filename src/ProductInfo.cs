/*
 * Holds one product record as string properties over private fields, with SimpleSQL attributes
 * marking Id as the table's primary key and giving Content a 2000 length limit.
 */
using UnityEngine;
using SimpleSQL;

[System.Serializable]
public class ProductInfo {
	private string id;
	private string clientType;
	private string pid;
	private string code;
	private string content;
	private string isEffect;
	private string version;

	public ProductInfo() {
	}

	/// <summary>
	/// Id is the primary key, so each stored row needs a distinct Id.
	/// </summary>
	[PrimaryKeyAttribute]
	public string Id { get { return id; } set {id = value; } }
	public string ClientType { get { return clientType; } set {clientType = value; } }
	public string Pid { get { return pid; } set {pid = value; } }
	public string Code { get { return code; } set {code = value; } }
	[MaxLength(2000)]
	public string Content { get { return content; } set {content = value; } }
	public string IsEffect { get { return isEffect; } set {isEffect = value; } }
	public string Version { get { return version; } set {version = value; } }
}
