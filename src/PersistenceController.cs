/*
 * Keeps the player's coins, arrows, wings and ad-free flag, and saves them as ToCData XML
 * encrypted with Rijndael under Application.persistentDataPath. Awake prepares the cipher. Start
 * initialises OpenIAB billing, loads the save into the static userData if nothing is loaded yet,
 * copies it into the private counters and writes it back. The Pp setters update and animate their
 * on-screen counter and save, and coin changes also report achievements. A successful purchase is
 * consumed, and only the consume callback grants the reward. Static kill and score counters are
 * shared with the gameplay code.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plain save record for XmlSerializer; an element missing from a file keeps the initial value
/// shown here.
/// </summary>
[Serializable]
public class ToCData {
	public bool		userIsAddFree	= false;
	public bool		userIsSupporter	= false;
	
	public int		userCoins		= 0;

	public int		consumableArrows	= 0;
	public int		consumableWings		= 0;
}

[AddComponentMenu("ToC/Controller/Persistence")]
public class PersistenceController : MonoBehaviour {
	private const string fileName = "toc";

	/// <summary>
	/// Static, so loaded data outlives scene loads and a later instance's Start skips Load.
	/// </summary>
	private static ToCData userData = null;
	public ToCData UserData {	get{ return userData; }	}

	public EffectManager textFieldWings;
	public EffectManager textFieldArrows;
	public EffectManager textFieldCoins;

	/// <summary>
	/// Per-game counters that GameplayController zeroes on each Intro.
	/// </summary>
	public static int	killedOrcs;
	public static int	killedGhosts;
	public static int	killedDragons;
	public static int	killedWerewolfs;
	public static int	scoredThisGame;

	/// <summary>
	/// Every assignment, += included, runs the whole setter: store, show, animate, save, then
	/// report achievements.
	/// </summary>
	public int PpCoins {
		set {
			ppCoins = value;
			textFieldCoins.Text = ppCoins.ToString();
			textFieldCoins.PlayAnimation(0);
			// Changes made while signed out report nothing; a met threshold is reported only on a
			// later change made while signed in, if the balance still meets it.
			Save();
			// All reached thresholds are reported again on each change.
			if(ppCoins>=250 && Social.localUser.authenticated) {
				Social.ReportProgress("ACHIEVEMENT_COINS_250_ID_PLACEHOLDER", 100.0, (bool achievementSuccess) => {
				});
			}
			if(ppCoins>=1000 && Social.localUser.authenticated) {
				Social.ReportProgress("ACHIEVEMENT_COINS_1000_ID_PLACEHOLDER", 100.0, (bool achievementSuccess) => {
				});
			}
			if(ppCoins>=5000 && Social.localUser.authenticated) {
				Social.ReportProgress("ACHIEVEMENT_COINS_5000_ID_PLACEHOLDER", 100.0, (bool achievementSuccess) => {
				});
			}
		}
		get { return ppCoins; }
	}

	public int PpWings {
		set {
			ppWings = value;
			textFieldWings.Text = ppWings.ToString();
			textFieldWings.PlayAnimation(0);
			Save();
		}
		get { return ppWings; }
	}

	public int PpArrows {
		set {
			ppArrows = value;
			textFieldArrows.Text = ppArrows.ToString();
			textFieldArrows.PlayAnimation(0);
			Save();
		}
		get { return ppArrows; }
	}

	public bool 	isAdFree;
	
	// OnePF Stuff
	public bool  _isInitialized;
	private int ppCoins;
	private int ppWings;
	private int ppArrows;

	/// <summary>
	/// Handlers are subscribed on each enable and removed in OnDisable and OnDestroy, so they
	/// follow the component's active state.
	/// </summary>
	void OnEnable() {
		OpenIABEventManager.billingSupportedEvent += billingSupportedEvent;
		OpenIABEventManager.billingNotSupportedEvent += billingNotSupportedEvent;
		OpenIABEventManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		OpenIABEventManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		OpenIABEventManager.purchaseSucceededEvent += purchaseSucceededEvent;
		OpenIABEventManager.purchaseFailedEvent += purchaseFailedEvent;
		OpenIABEventManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		OpenIABEventManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
	}

	void OnDisable() {
		UnsubscribeEvent();
	}
	
	void OnDestroy() {
		UnsubscribeEvent();
	}

	void UnsubscribeEvent() {
		OpenIABEventManager.billingSupportedEvent -= billingSupportedEvent;
		OpenIABEventManager.billingNotSupportedEvent -= billingNotSupportedEvent;
		OpenIABEventManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		OpenIABEventManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
		OpenIABEventManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		OpenIABEventManager.purchaseFailedEvent -= purchaseFailedEvent;
		OpenIABEventManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
		OpenIABEventManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
	}
	
	// EventHandlers
	private void billingSupportedEvent() {
		// This is the only place the flag is set; the store buttons check it before starting a
		// purchase.
		_isInitialized = true;
	}
	private void billingNotSupportedEvent(string error) {
	}
	private void queryInventorySucceededEvent(OnePF.Inventory inventory) {
		Debug.Log("queryInventorySucceededEvent: " + inventory);
		if (inventory != null) {
			_label = inventory.ToString();
		}
	}
	private void queryInventoryFailedEvent(string error) {
		Debug.Log("queryInventoryFailedEvent: " + error);
		_label = error;
	}
	private void purchaseSucceededEvent(OnePF.Purchase purchase) {
		Debug.Log("purchaseSucceededEvent: " + purchase);
		_label = "PURCHASED:" + purchase.ToString();
		// Each item is consumed right after purchase; the reward comes in
		// consumePurchaseSucceededEvent, not here.
		OnePF.OpenIAB.consumeProduct(purchase);
	}
	private void purchaseFailedEvent(string errorMessage) {
		Debug.Log("purchaseFailedEvent: " + errorMessage);
		_label = "Purchase Failed: " + errorMessage;
	}
	private void consumePurchaseSucceededEvent(OnePF.Purchase purchase) {
		// Going through PpCoins updates the display, the save and the achievements; 5000 coins
		// alone meets all three coin thresholds.
		if(purchase.Sku.CompareTo("com.sybevel.toc.coins.s") == 0) {
			PpCoins += 5000;
		} else if(purchase.Sku.CompareTo("com.sybevel.toc.season") == 0) {
			// isAdFree is a plain field, so Save must be called explicitly; GameplayController
			// checks it before showing an interstitial. Unknown SKUs grant nothing.
			isAdFree = true;
			Save();
		}
	}
	private void consumePurchaseFailedEvent(string error) {
		Debug.Log("consumePurchaseFailedEvent: " + error);
		_label = "Consume Failed: " + error;
	}
	
	
	// Crypto Algorithm
	private string _label = string.Empty;
	RijndaelManaged aes = new RijndaelManaged();

	/// <summary>
	/// Awake runs before Start, so the cipher is ready before the first Load or Save.
	/// </summary>
	void Awake() {
		// A 256-bit block is Rijndael rather than standard AES, so the IV must be 32 bytes to
		// match; both strings are turned into bytes as ASCII.
		aes.BlockSize = 256;
		aes.Key = System.Text.Encoding.ASCII.GetBytes("REPLACE_WITH_32_BYTE_AES_KEY_000");
		aes.IV = System.Text.Encoding.ASCII.GetBytes("REPLACE_WITH_32_BYTE_AES_IV_0000");
	}
	
	void Start () {
		string GooglePublicKey = "GOOGLE_PLAY_LICENSE_KEY_PLACEHOLDER";
		OnePF.Options opt = new OnePF.Options();
		opt.verifyMode = OnePF.OptionsVerifyMode.VERIFY_EVERYTHING;
		opt.storeKeys = new Dictionary<string, string>{ {OnePF.OpenIAB_Android.STORE_GOOGLE, GooglePublicKey} };
		OnePF.OpenIAB.init(opt);
		
		
		// Load runs only while no data is held statically, such as on the first scene load.
		if(userData == null) {
			Load();
		}
		
		// The private fields are set directly to skip the setters' saving, animation and
		// achievement calls; a single Save follows.
		ppCoins		= userData.userCoins;
		ppArrows	= userData.consumableArrows;
		ppWings		= userData.consumableWings;
		isAdFree	= userData.userIsAddFree;
		
		textFieldArrows.Text = PpArrows.ToString();
		textFieldWings.Text = PpWings.ToString();
		textFieldCoins.Text = PpCoins.ToString();
		
		// Writes even when nothing changed, which creates the file on first run.
		Save();
	}
	void Update () {
	}
	
	/// <summary>
	/// Refreshes and animates all three counters without saving; the main menu calls this once it
	/// has eased in.
	/// </summary>
	public void updateDisplay() {
		textFieldArrows.Text = PpArrows.ToString();
		textFieldArrows.PlayAnimation(0);

		textFieldWings.Text = PpWings.ToString();
		textFieldWings.PlayAnimation(0);

		textFieldCoins.Text = PpCoins.ToString();
		textFieldCoins.PlayAnimation(0);
	}
	
	/// <summary>
	/// Copies the live counters into userData before serialising, so userData must already be set,
	/// which Start does through Load.
	/// </summary>
	public void Save() {
		userData.consumableArrows	= PpArrows;
		userData.consumableWings	= PpWings;
		userData.userCoins			= PpCoins;
		userData.userIsAddFree		= isAdFree;
		
		XmlSerializer serializer = new XmlSerializer(typeof(ToCData));
		// File.Create replaces the previous save each time.
		FileStream file = File.Create(Application.persistentDataPath + "/" + fileName);
		
		CryptoStream cs = new CryptoStream(file, aes.CreateEncryptor(), CryptoStreamMode.Write);
		serializer.Serialize(cs, UserData);
		// Closing the CryptoStream writes the final padded block.
		cs.Close();

		file.Close();
	}
	
	public void Load() {
		if(File.Exists(Application.persistentDataPath + "/" + fileName)) {
			XmlSerializer serializer = new XmlSerializer(typeof(ToCData));
			FileStream file = File.Open(Application.persistentDataPath + "/" + fileName, FileMode.Open);

			try {
				CryptoStream cs = new CryptoStream(file, aes.CreateDecryptor(), CryptoStreamMode.Read);
				XmlReaderSettings settings = new XmlReaderSettings();
				// Parsing refuses DTDs and resolves no external entities.
				settings.DtdProcessing = DtdProcessing.Prohibit;
				settings.XmlResolver = null;
				XmlReader reader = XmlReader.Create(cs, settings);
				ToCData data = (ToCData) serializer.Deserialize(reader);
				reader.Close();
				cs.Close();
				
				userData = data;
			} catch(CryptographicException) {
				// A corrupt or truncated save cannot be read, so play starts from the defaults as
				// with no save file.
				userData = new ToCData();
			} catch(InvalidOperationException) {
				// XmlSerializer reports malformed or mismatched XML as InvalidOperationException,
				// which also falls back to the defaults.
				userData = new ToCData();
			} finally {
				// The file handle is released whether or not decoding succeeded.
				file.Close();
			}
			
		} else {
			// With no save file, play starts from defaults and Start writes the first file.
			userData = new ToCData();
		} 
	}
	
	
}
