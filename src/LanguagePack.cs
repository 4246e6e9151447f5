using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 게임 내부에서 사용하는 모든 언어에 대한 처리를 한다.
/// </summary>
/// <summary>
/// 폰트관련 에셋을 가진다.
/// 각각의 폰트는 다른 머터리얼을 사용하며,
/// 각각의 폰트에는 하나의 머터리얼만이 대응한다.
/// 각각의 폰트는 나타내려는 사이즈과 동일한 스크린 크기에서 
/// 깔끔하게 보이도록 1:1로 텍스쳐가 제작되어 있다.
/// ex) Font12 - 폰트마커 에디터에서 폰트의 크기를 12로 설정하여 추출된 텍스쳐
/// </summary>
public class LanguagePack : MonoBehaviour 
{
	// 폰트관련 에셋
	public TextAsset Font12;
	public TextAsset Font14;
	public TextAsset Font24;
	
	// 이 에셋에 대응하는 머터리얼
	public Material Mat12;
	public Material Mat14;
	public Material Mat24;
	
	// 위의 머터리얼에 대응하는 텍스쳐
	public Texture2D Font12Tex;
	public Texture2D Font14Tex;
	public Texture2D Font24Tex;

	// 아이템과 관련된 DB : 아이템 얻을때, 서버로 아이템 정보 전송할때..
	public DatabaseHolder Item;
	
	// Todo List 
	public DatabaseHolder Todo;
	
	// In Game Message
	public DatabaseHolder Msg;
	
	// Push Message
	public DatabaseHolder Push;
	
	// Public Message
	public DatabaseHolder Pub;
	
	
	// 언어팩은 싱글턴이 아니다.
	// FontAssetLoader가 선택한 언어에 맞는 언어팩 어셋을 로딩해서
	// 게임 내부에서 사용할 수 있도록 처리한다. FontAssetLoader는 싱글턴.
	public static LanguagePack Lang
	{
		get
		{
			// Throws if FontAssetLoader has not started yet, because instance is null then; it is
			// null again after the application quits.
			return FontAssetLoader.instance.LangPack;
		}
	}
	
	/// <summary>
	/// Must run before any lookup, because the databases are built here. Mat12, Mat14 and Mat24
	/// must all be set, while the databases are optional.
	/// </summary>
	public void Initialize()
	{
		if (this.Item != null)
		{
			this.Item.MakeDatabase();
		}
		if (this.Todo != null)
		{
			this.Todo.MakeDatabase();
		}
		if (this.Msg != null)
		{
			this.Msg.MakeDatabase();
		}
		if (this.Push != null)
		{
			this.Push.MakeDatabase();
		}
		if (this.Pub != null)
		{
			this.Pub.MakeDatabase();
		}
		
		this.Mat12.SetTexture("_MainTex", Font12Tex);
		this.Mat14.SetTexture("_MainTex", Font14Tex);
		this.Mat24.SetTexture("_MainTex", Font24Tex);
		
		// Needed because the pack is instantiated at runtime and would otherwise be destroyed on
		// the next scene load.
		DontDestroyOnLoad(this);
	}
	
	// iid : item id
	// DB에서 아이템 이름을 찾아 넘겨준다 : 유저가 보유하고 있는 아이템중 NEW 마크가 필요한 것은
	// 로그인시 서버가 전송해준다. 유저는 그 정보를 처리하는데 이 함수를 사용한다.
	// 또한 아이템 HELP 창에서도 이 함수를 사용한다.
	public string Item_Name(int iid)
	{
		// This checks the global pack rather than this instance, and the lookup reads this pack's
		// Item, which is assumed to be non-null.
		if (LanguagePack.Lang == null)
		{
			Debug.LogError ("ItemName : Lang == null");
			return string.Empty;
		}
		
		// An id with no row gives an invalid column and returns an empty string instead of
		// throwing.
		DColumn col = this.Item.Column(iid);
		
		if (!col.IsValid)
			return string.Empty;
		
		return col.Cell("Name");
		
	}
	
	public string Item_Desc(int iid)
	{
		if (LanguagePack.Lang == null)
		{
			Debug.LogError ("ItemDesc : Lang == null");
			return string.Empty;
		}
		
		DColumn col = this.Item.Column(iid);
		
		if (!col.IsValid)
			return string.Empty;
		
		return col.Cell("Description");
	}
	
	// 미션 타이틀 : 모바일 기기에서는 항상 다국어!
	public string Todo_MissionTitle(int iid)
	{
		if (LanguagePack.Lang == null)
		{
			Debug.LogError ("Todo_MissionTitle : Lang == null");
			return string.Empty;
		}
		
		DColumn col = this.Todo.Column(iid);
		
		if (!col.IsValid)
			return string.Empty;
		
		return col.Cell("MissionTitle");
	}
	// 미션 자세한 설명 1
	public string Todo_StartExplain(int iid)
	{
		if (LanguagePack.Lang == null)
		{
			Debug.LogError ("Todo_StartExplain : Lang == null");
			return string.Empty;
		}
		
		DColumn col = this.Todo.Column(iid);
		
		if (!col.IsValid)
			return string.Empty;
		
		return col.Cell("StartExplain");
	}
	// 미션 자세한 설명 2
	public string Todo_StartExplain2(int iid)
	{
		if (LanguagePack.Lang == null)
		{
			Debug.LogError ("Todo_StartExplain : Lang == null");
			return string.Empty;
		}
		
		DColumn col = this.Todo.Column(iid);
		
		if (!col.IsValid)
			return string.Empty;
		
		return col.Cell("StartExplain2");
	}
	// 미션 완료 메시지
	public string Todo_FinishMessage(int iid)
	{
		if (LanguagePack.Lang == null)
		{
			Debug.LogError ("Todo_FinishMessage : Lang == null");
			return string.Empty;
		}
		
		DColumn col = this.Todo.Column(iid);
		
		if (!col.IsValid)
			return string.Empty;
		
		return col.Cell("FinishMessage");
	}
	// 미션 아이템 상점 불러오기 index : 1~4
	public string Todo_SubTitle(int iid, int index)
	{
		if (LanguagePack.Lang == null)
		{
			Debug.LogError ("Todo_FinishMessage : Lang == null");
			return string.Empty;
		}
		
		DColumn col = this.Todo.Column(iid);
		
		if (!col.IsValid)
			return string.Empty;
		
		// Column names are SubTitle1 to SubTitle4, so index must be between 1 and 4.
		return col.Cell("SubTitle" + index);
	}
	
	

	
	// msg문자열 불러오기
	public string MsgString(UIStringTypes.MsgType type)
	{ 
		if (LanguagePack.Lang == null)
		{
			Debug.LogError ("MsgString : Lang == null");
			return string.Empty;
		}
		
		DColumn col = this.Msg.Column((int)type);
		
		if (!col.IsValid)
			return string.Empty;
		
		return col.Cell("Explain");
	}
	public string MsgString(int id)
	{ 
		if (LanguagePack.Lang == null)
		{
			Debug.LogError ("MsgString : Lang == null");
			return string.Empty;
		}
		
		DColumn col = this.Msg.Column(id);
		
		if (!col.IsValid)
			return string.Empty;
		
		return col.Cell("Explain");
	}
	
	// push 문자열 불러오기
	public string PushString(UIStringTypes.PushType type)
	{
		if (LanguagePack.Lang == null)
		{
			Debug.LogError ("PushString : Lang == null");
			return string.Empty;
		}
		
		DColumn col = this.Push.Column((int)type);
		
		if (!col.IsValid)
			return string.Empty;
		
		return col.Cell("PushMessage");
	}
	public string PushString(int id)
	{
		if (LanguagePack.Lang == null)
		{
			Debug.LogError ("PushString : Lang == null");
			return string.Empty;
		}
		
		DColumn col = this.Push.Column(id);
		
		if (!col.IsValid)
			return string.Empty;
		
		return col.Cell("PushMessage");
	}
	
	// publish 문자열 [타이틀, 설명, 더보기, 액션은 한번에]
	public string[] PubString(UIStringTypes.PubType type)
	{
		if (LanguagePack.Lang == null)
		{
			Debug.LogError ("PubString : Lang == null");
			return null;
		}
		
		DColumn col = this.Pub.Column((int)type);
		
		if (!col.IsValid)
			return null;
		
		// The result always has four entries, in this order: Title, Description, More, Action.
		// Callers index by position.
		List<string> ls = new List<string>();
		
		ls.Add(col.Cell("Title"));
		ls.Add(col.Cell("Description"));
		ls.Add(col.Cell("More"));
		ls.Add(col.Cell("Action"));
		
		return ls.ToArray();
	}
	
	//pub string을 따로 따로 얻을수 있게 끔 만든다.
	public string Publish_Title(int id)
	{
		if (LanguagePack.Lang == null)
		{
			Debug.LogError ("PubString : Lang == null");
			// A missing pack returns null, but an unknown id returns an empty string; callers must
			// handle both.
			return null;
		}
		
		DColumn col = this.Pub.Column(id);
		
		if (!col.IsValid)
			return string.Empty;
		
		return col.Cell("Title");
	}
	
	public string Publish_Description(int id)
	{
		if (LanguagePack.Lang == null)
		{
			Debug.LogError ("PubString : Lang == null");
			return null;
		}
		
		DColumn col = this.Pub.Column(id);
		
		if (!col.IsValid)
			return string.Empty;
		
		return col.Cell("Description");
	}
	
	public string Publish_InfoText(int id)
	{
		if (LanguagePack.Lang == null)
		{
			Debug.LogError ("PubString : Lang == null");
			return null;
		}
		
		DColumn col = this.Pub.Column(id);
		
		if (!col.IsValid)
			return string.Empty;
		
		return col.Cell("InfoText");
	}
	
	public string Publish_ActionlinksText(int id)
	{
		if (LanguagePack.Lang == null)
		{
			Debug.LogError ("PubString : Lang == null");
			return null;
		}
		
		DColumn col = this.Pub.Column(id);
		
		if (!col.IsValid)
			return string.Empty;
		
		return col.Cell("ActionlinksText");
	}
	
	
}
