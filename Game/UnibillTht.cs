/*
 * Drives in-app purchases through Unibill and passes each outcome back to the store buttons in the
 * scene. Start picks a GUI skin and scale from the screen height, restores a readiness flag from
 * PlayerPrefs, subscribes to the biller's static events and initialises it, then builds the item
 * list. RequestBuyTHT starts a purchase by index into that list. The completion, cancel and
 * failure handlers all go through FeedBackFS, which messages the matching button on success or
 * writes to the status text otherwise. OnGUI draws a readiness marker and a code entry field that
 * forwards a fixed code to several GUI objects.
 */
using UnityEngine;
using System;
using Unibill;
 
using Unibill.Demo;
using Sha1;
using Md5;
using Base64;
using AES;

public class UnibillTht : MonoBehaviour
{
	
	/// <summary>
	/// Stays -1 until RequestBuyTHT stores the index of a requested item.
	/// </summary>
	public int selectedItemIndexX = -1;
	public int selectedItemIndex;
	public Font font;
	ComboBox box;
	PurchasableItem[] items;
	public GameObject guistatus ;
	GUIContent[] comboBoxList;
	public GameObject GuiP5;
	public string CodeBVS=string.Empty;
	public bool xmua;
	public bool xr;
	GUIStyle listStyle;
	public bool xf;
	
	public GUISkin GUISkinWin;
	
	/// <summary>
	/// Scale factor for the OnGUI rectangles, set in Start.
	/// </summary>
	public float SR=1;
	
	void Start () {
		GuiP5=GameObject.Find("Gui+5");
		
		xmua=false;
		xf=false;
		
		guistatus = GameObject.Find("guistatus");//StatusStore
		
		// A decoded value of "0" marks the biller as not ready; any other value sets xr and clears
		// the stored transactions.
		if ( ( DeEnCryp.DeMd5XXSum(PlayerPrefs.GetString("7600") )=="0"))
		{
			xr=false;
		}else
		{
			xr=true;
			Unibiller.clearTransactions();
			
		}
		
		
		// Integer division runs before rounding. A height of 720 gives 2, so GUISkinWin2 loads and
		// SR becomes 1.5; 1080 gives 3 and SR 2.1; heights under 300 give 0, which is raised to 1;
		// 1200 and above give 4 or more, capped at 3.
		SR=Mathf.RoundToInt(Screen.height/300);
		if (SR==0) {SR=1;};if (SR>=4) {SR=3;};
		if (SR==1) {GUISkinWin = (GUISkin)Resources.Load("GUISkinWin");};
		if (SR==2) {GUISkinWin = (GUISkin)Resources.Load("GUISkinWin2");};
		if (SR==3) {GUISkinWin = (GUISkin)Resources.Load("GUISkinWin3");};
		
		if (SR==1) {SR=SR;};
		if (SR==2) {SR=SR-0.5f;};
		if (SR==3) {SR=SR-0.9f;};
		
			// Initialise the Unibill system.
		if (Resources.Load("unibillInventory") == null)
		{
			Debug.LogError("You must define your purchasable inventory within the inventory editor!");
			// Deactivating and returning skips the event subscriptions and initCombobox, so items
			// is never filled and the component stops updating.
			gameObject.active=false;
			return;
		}
		else {
			Unibiller.onBillerReady += onBillerReady;
			Unibiller.onTransactionsRestored += onTransactionsRestored;
		}
		
		Unibiller.onPurchaseCancelled+=onCancelled;
		Unibiller.onPurchaseFailed+=onFailed;
		Unibiller.onPurchaseComplete+=onPurchased;
		
		Unibiller.Initialise();
		
		
		initCombobox();
		
		runningblb_mua=false;
	}
	
		
	
	/// <summary>
	/// On success it sets xr and stores an encoded value under the same key that Start reads back
	/// on the next launch.
	/// </summary>
	private void onBillerReady(UnibillState state)
	{
		Debug.Log("onBillerReady:" + state);
		if (state==UnibillState.SUCCESS)
		{
			xr=true;
			PlayerPrefs.SetString("7600", DeEnCryp.Md5XSum("7600","1"));
		}else {xr=false;}
	}
	
	private void onTransactionsRestored(bool success)
	{
		Debug.Log("Transactions restored.");
	}
	
	/// <summary>
	/// The Unibiller events are static, so unhooking here stops them from calling into a destroyed
	/// component.
	/// </summary>
	void OnDestroy()
	{
		Unibiller.onBillerReady -= onBillerReady;
		Unibiller.onTransactionsRestored -= onTransactionsRestored;
		Unibiller.onPurchaseCancelled-=onCancelled;
		Unibiller.onPurchaseFailed-=onFailed;
		Unibiller.onPurchaseComplete-=onPurchased;
	}
	
	
	public bool runningblb_mua;
	
	
  /// <summary>
  /// Maps an item index to a button: 0 to 4 go to b_buy2 through b_buy32, 5 to b_buyBlack2 and 6 to
  /// btn_buyone. Only x equal to 1 has any effect.
  /// </summary>
  void FeedBackF( int x,int selectedItemIndexXY )
    {
		if ((x==1))
		{
			Debug.Log("FeedBackF PselectedItemIndexX "+selectedItemIndexXY);
			switch(selectedItemIndexXY)
			{
			case 5:  
				GameObject.Find("b_buyBlack2").SendMessage("DoActionBackFromStore",x,SendMessageOptions.DontRequireReceiver);
				break;
				case 6:  
				GameObject.Find("btn_buyone").SendMessage("DoActionBackFromStore",x,SendMessageOptions.DontRequireReceiver);
				break;
				case 0:  
				GameObject.Find("b_buy2").SendMessage("DoActionBackFromStore",x,SendMessageOptions.DontRequireReceiver);
				break;
				case 1:  
				GameObject.Find("b_buy4").SendMessage("DoActionBackFromStore",x,SendMessageOptions.DontRequireReceiver);
				break;
				case 2:  
				GameObject.Find("b_buy8").SendMessage("DoActionBackFromStore",x,SendMessageOptions.DontRequireReceiver);
				break;
				case 3:  
				GameObject.Find("b_buy16").SendMessage("DoActionBackFromStore",x,SendMessageOptions.DontRequireReceiver);
				break;
				
			case 4:  
				GameObject.Find("b_buy32").SendMessage("DoActionBackFromStore",x,SendMessageOptions.DontRequireReceiver);
				break;
			}
			
			runningblb_mua=false;
		}
		
	}
	
	/// <summary>
	/// Uses the same button mapping, keyed by product id. Code 1 forwards msg to the button; codes
	/// 2 and 3, from cancel and failure, show msg in the guistatus text. runningblb_mua is cleared
	/// in either case.
	/// </summary>
	void FeedBackFS( int x,string selectedItemIndexXY,string msg )
    {
		if ((x==1))
		{
			switch(selectedItemIndexXY)
			{
			case "com.dalraren.blackbeltvs.bb":  
				GameObject.Find("b_buyBlack2").SendMessage("DoActionBackFromStore",msg,SendMessageOptions.DontRequireReceiver);
				break;
				case "com.dalraren.blackbeltvs.bf":  
				GameObject.Find("btn_buyone").SendMessage("DoActionBackFromStore",msg,SendMessageOptions.DontRequireReceiver);
				break;
				case "com.dalraren.blackbeltvs.120":  
				GameObject.Find("b_buy2").SendMessage("DoActionBackFromStore",msg,SendMessageOptions.DontRequireReceiver);
				break;
				case "com.dalraren.blackbeltvs.260":  
				GameObject.Find("b_buy4").SendMessage("DoActionBackFromStore",msg,SendMessageOptions.DontRequireReceiver);
				break;
				case "com.dalraren.blackbeltvs.530":  
				GameObject.Find("b_buy8").SendMessage("DoActionBackFromStore",msg,SendMessageOptions.DontRequireReceiver);
				break;
				case "com.dalraren.blackbeltvs.1100":  
				GameObject.Find("b_buy16").SendMessage("DoActionBackFromStore",msg,SendMessageOptions.DontRequireReceiver);
				break;
				case "com.dalraren.blackbeltvs.2300":  
				GameObject.Find("b_buy32").SendMessage("DoActionBackFromStore",msg,SendMessageOptions.DontRequireReceiver);
				break;
			}
			
		}else
		{
			guistatus.guiText.text=msg;
		}
		runningblb_mua=false;
	}
	
	

	/// <summary>
	/// Sets xmua, which RequestBuyTHT clears before each new purchase.
	/// </summary>
	private void onPurchased(PurchasableItem item)
	{
		
		
		xmua=true;
		Debug.Log("Purchase OK: " + item.Id);
		
		Debug.Log(String.Format("{0} has now been purchased {1} times.", item.name,Unibiller.GetPurchaseCount(item)));
		Debug.Log("onPurchased PselectedItemIndexX "+selectedItemIndexX+","+runningblb_mua+xmua);
		FeedBackFS(1,item.Id,"DONE! ["+item.name+"] purchased! Thank you!");
	}
	
private void onCancelled(PurchasableItem item)
	{
		Debug.Log("Purchase cancelled: " + item.Id);
		xf=true;
		FeedBackFS(2,item.Id,"Purchase cancelled or failed ["+item.name+"]!");
	}
	
	private void onFailed(PurchasableItem item)
	{
		Debug.Log("Purchase failed: " + item.Id);
		xf=true;
		FeedBackFS(3,item.Id,"Failed to buy ["+item.name+"]!");
	}

	public void RequestBuyTHT(int xxx)
	{
		selectedItemIndexX=xxx;
		selectedItemIndex=xxx;
		xmua=false;
		xf=false;
		// The index must fall within the array filled by initCombobox, so this works only after
		// Start has run.
		Unibiller.initiatePurchase(items[selectedItemIndexX]);
	}

	
	/// <summary>
	/// Label i matches items[i], the same order RequestBuyTHT indexes into.
	/// </summary>
	void initCombobox(){
		
		box = new ComboBox();
		items = Unibiller.AllPurchasableItems;
		comboBoxList = new GUIContent[items.Length];
		for(int i = 0; i < items.Length; i++)
		{
			comboBoxList[i] = new GUIContent(String.Format("{0} - {1}", items[i].localizedTitle, items[i].localizedPriceString));
		}
		
		listStyle = new GUIStyle();
		listStyle.font = font;
		listStyle.normal.textColor = Color.white;
		
		listStyle.onHover.background =
		listStyle.hover.background = new Texture2D(2, 2);
		
		listStyle.padding.left =
		listStyle.padding.right =
		listStyle.padding.top =
		listStyle.padding.bottom = 4;
		
	}
	
	/// <summary>
	/// Rebuilds every label each frame and adds the item name, so the text follows the current
	/// localized title and price.
	/// </summary>
	public void Update()
	{
		
		for(int i = 0; i < items.Length; i++)
		{
			comboBoxList[i] = new GUIContent(String.Format("{0} - {1} - {2}", items[i].name,items[i].localizedTitle, items[i].localizedPriceString));
		}
		
	}
	
	
	private void OnGUI() {
		
		GUI.skin=GUISkinWin;
		
		// "(!)" marks a biller that has not reported ready.
		if (xr) { 
			GUI.Label(new Rect(0, 40, (200*SR), (40*SR)),"");
		}else
		{
			GUI.Label(new Rect(0, 40, (200*SR), (40*SR)),"(!)");
		}
		
		// The field appears only when Start found the Gui+5 object.
		if (GuiP5)
		{
			CodeBVS= GUI.TextField(new Rect(10*SR, (Screen.height/2)-(10*SR), (200*SR), (40*SR)),CodeBVS);
			
			
			if (CodeBVS=="454758")
			{
				
				GuiP5.SendMessage("fCodeBVS",CodeBVS,SendMessageOptions.DontRequireReceiver);
				
				GameObject.Find("GuiLevel+").SendMessage("fCodeBVS",CodeBVS,SendMessageOptions.DontRequireReceiver);
				
				GameObject.Find("GuiLevel-").SendMessage("fCodeBVS",CodeBVS,SendMessageOptions.DontRequireReceiver);
				
				GameObject.Find("Gui-5").SendMessage("fCodeBVS",CodeBVS,SendMessageOptions.DontRequireReceiver);
				
				GameObject.Find("GuiF1").SendMessage("fCodeBVS",CodeBVS,SendMessageOptions.DontRequireReceiver);
				
				
				// Replacing the text stops the match from sending again on the next OnGUI pass.
				CodeBVS="correct!";
			}
		}
		
		
		
	}
}
