// The host's part: builds each scene as the editor would hold it, with the real scripts and their
// inspector fields set, pages inactive until shown, and blank placeholders for art and sound.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {
	public static void Register () {
		Host.AddScene ("Menu", BuildMenu);
		Host.AddScene ("Help", BuildHelp);
		// All 25 level scenes share one builder, so each level has the same layout whatever its
		// number.
		for (int n = 1; n <= 25; n++) Host.AddScene ("Level " + n, BuildLevel);
	}

	/// <summary>
	/// A button press: the method is sent to the active object of that name.
	/// </summary>
	public static void Click (string name, string method, object arg = null) {
		// Only an active object can be found here, so a button on a hidden page cannot be pressed.
		var g = GameObject.Find (name);
		if (g == null) Debug.Log ("no active object " + name);
		else g.SendMessage (method, arg);
	}

	/// <summary>
	/// The rider enters the named trigger.
	/// </summary>
	public static void Enter (string name) {
		// The rider's Collider is passed as the message argument, as the trigger handler would
		// receive it.
		Click (name, "OnTriggerEnter", Any ("Rider").GetComponent<Collider> ());
	}

	/// <summary>
	/// An object by name or parent/name, hidden or not; an active one first.
	/// </summary>
	public static GameObject Any (string name) {
		// Matches either the bare name or one parent level plus the name, such as Menu/OnBtn;
		// ordering by !activeInHierarchy puts false, that is the active objects, first, and keeps
		// scene order among equals.
		return Host.All.Where (g => g.name == name || g.transform.parent?.name + "/" + g.name == name)
			.OrderBy (g => !g.activeInHierarchy).FirstOrDefault ();
	}

	static GameObject Make (string name, GameObject parent = null, bool active = true) {
		var g = new GameObject (name);
		g.transform.SetParent (parent?.transform);
		// While a scene is being built, SetActive wakes nothing; the scripts get Awake and
		// OnEnable when the load refreshes every object afterwards.
		g.SetActive (active);
		return g;
	}

	/// <summary>
	/// Gives each GameObject field of the script that is still empty a child named after it.
	/// </summary>
	static void Fill (Component script, GameObject parent) {
		// Fields set before the call keep their objects, so callers assign special children first;
		// the new children are created active.
		foreach (var f in script.GetType ().GetFields ().Where (f => f.FieldType == typeof (GameObject) && f.GetValue (script) == null))
			f.SetValue (script, Make (f.Name, parent));
	}

	/// <summary>
	/// Each GameObject field of UIManager becomes an inactive root object named after the field.
	/// </summary>
	static UIManager Pages (UIManager.DefaultPage page) {
		var ui = Make ("UIManager").AddComponent<UIManager> ();
		ui.showingpage = page;
		foreach (var f in typeof (UIManager).GetFields ().Where (f => f.FieldType == typeof (GameObject)))
			f.SetValue (ui, Make (f.Name, null, false));
		return ui;
	}

	static void Services () {
		var rp = Make ("RPlayer").AddComponent<RPlayer> ();
		rp.music = new AudioClip { name = "music" };
		rp.ParallelClip1 = new AudioClip { name = "click" };
		rp.ParallelClip2 = new AudioClip { name = "crash" };
		rp.ParallelClip3 = new AudioClip { name = "complete" };
		rp.ParallelClip4 = new AudioClip { name = "fail" };
		Make ("AdMobManager").AddComponent<AdMobManager> ();
	}

	/// <summary>
	/// A pack is a button with kids children named name_0, name_1 and so on.
	/// </summary>
	static GameObject Pack (string name, GameObject page, int kids) {
		var g = Make (name, page);
		g.AddComponent<Button> ();
		for (int i = 0; i < kids; i++) Make (name + "_" + i, g);
		return g;
	}

	static void BuildMenu () {
		var ui = Pages (UIManager.DefaultPage.showMenu);
		Fill (ui.Menu.AddComponent<Menu> (), ui.Menu);
		Fill (ui.Setting.AddComponent<Setting> (), ui.Setting);

		var levels = ui.LevelSelection.AddComponent<SelectLevel> ();
		// LRoot and icns are one object, which holds the icons Icon1 to Icon25.
		levels.LRoot = levels.icns = Make ("LRoot", ui.LevelSelection);
		for (int i = 1; i <= 25; i++) Make ("Icon" + i, levels.LRoot);
		levels.unlockbtn = Make ("unlockbtn", ui.LevelSelection).AddComponent<Button> ();
		Fill (levels, ui.LevelSelection);
		// This has to follow Fill, because Fill is what creates the coins child.
		levels._displaycoins = levels.coins.AddComponent<Text> ();

		var shop = ui.ShopUI.AddComponent<Shop> ();
		shop.icn2 = Pack ("icn2", ui.ShopUI, 2);
		shop.icn3 = Pack ("icn3", ui.ShopUI, 3);
		shop.icn4 = Pack ("icn4", ui.ShopUI, 3);
		Fill (shop, ui.ShopUI);
		// Every scene load destroys all objects, so each scene builds its own sound player and ad
		// manager.
		Services ();
	}

	static void BuildHelp () {
		var help = Make ("Help").AddComponent<Help> ();
		help.helpimg = Make ("HelpImage", help.gameObject).AddComponent<Image> ();
	}

	static void BuildLevel () {
		var ui = Pages (UIManager.DefaultPage.None);
		ui.Pause.AddComponent<Pause> ();
		var fail = ui.Fail.AddComponent<Fail> ();
		fail.instantpage = Make ("instantpage", ui.Fail);
		fail.crashtxt = Make ("crashtxt", fail.instantpage);
		fail.crashvid = Make ("crashvid", fail.instantpage);
		fail._closetimer = Make ("closetimer", fail.instantpage).AddComponent<Text> ();
		fail.failpage = Make ("failpage", ui.Fail);
		// Fill runs after the instant page parts are set, so only the fields still empty get
		// children under failpage; coins comes from this call.
		Fill (fail, fail.failpage);
		fail._displaycoins = fail.coins.AddComponent<Text> ();
		var complete = ui.Complete.AddComponent<Complete> ();
		Fill (complete, ui.Complete);
		complete._displaycoins = complete.coins.AddComponent<Text> ();
		Services ();

		// The bike is named Car_25 in every level; the rider sits under Body and carries the
		// Player tag.
		var bike = Make ("Car_25");
		var rider = Make ("Rider", Make ("Body", bike));
		rider.tag = "Player";
		rider.AddComponent<Collider> ();
		var anim = bike.AddComponent<CharAnimator> ();
		anim.neck = anim.c_neck = rider.transform;

		var checkpoints = Make ("CheckPoints");
		checkpoints.AddComponent<CheckPointController> ();
		for (int i = 0; i < 3; i++) {
			var cp = Make ("CheckPoint" + i, checkpoints);
			cp.AddComponent<CheckPoint> ();
			// Checkpoint i stands at (100(i+1), 10i, 0), tilted 5i degrees, so CheckPoint1 is at
			// (200, 10, 0) with angle 5.
			cp.transform.position = new Vector3 (100 * (i + 1), 10 * i, 0);
			cp.transform.eulerAngles = new Vector3 (0, 0, 5 * i);
			var eff = Make ("Effect" + i, cp);
			Make ("Ring", eff);
			Make ("Glow", eff);
		}
		Make ("FallZone").AddComponent<Fallcollider> ();
		Make ("Finish").AddComponent<LCCheck> ();

		var crane = Make ("Crane").AddComponent<CraneOperator> ();
		crane.axis = RevAxis.Z;
		crane.RotObj = Make ("Arm", crane.gameObject);
		crane.Rope = Make ("Rope", crane.RotObj);
		var brk = Make ("BreakZone").AddComponent<BreakTrigger> ();
		brk.Body = new[] { Make ("Piece1", crane.gameObject), Make ("Piece2", crane.gameObject) };
		brk.crane = crane;
		// Crane and break trigger refer to each other; the two pieces are children of the crane
		// object, beside the arm.
		crane.breaktrigger = brk.gameObject;

		var zone = Make ("PlaneZone");
		zone.AddComponent<PlaneController> ();
		var plane = Make ("Plane", zone).AddComponent<BezierController> ();
		plane.points = new Transform[3];
		for (int i = 0; i < 3; i++) {
			plane.points[i] = Make ("Point" + i, zone).transform;
			// The points are (0,0,0), (50,20,0) and (100,0,0); halfway along, the curve through
			// them is at 0.25*P0 + 0.5*P1 + 0.25*P2 = (50,10,0).
			plane.points[i].position = new Vector3 (50 * i, 20 * (i % 2), 0);
		}
	}
}
