using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's scenes, built in code as the editor would load them: each script placed and its
/// inspector fields set. Art and sound are blank placeholders.
/// </summary>
public static class Scenes
{
	public static void Register ()
	{
		Host.RegisterScene ("Start", BuildStart);
		Host.RegisterScene ("Loading", () => Make ("LoadingScene").AddComponent<LoadingScene> ());
		Host.RegisterScene ("NewGame", BuildNewGame);
		Host.RegisterScene ("GamePlay", BuildGamePlay);
	}

	static GameObject Make (string name, float x = 0, float y = 0, GameObject parent = null, bool active = true, string tag = null, string layer = null)
	{
		var go = new GameObject (name);
		if (parent != null) go.transform.SetParent (parent.transform);
		go.transform.position = new Vector3 (x, y, 0);
		if (tag != null) go.tag = tag;
		if (layer != null) go.layer = LayerMask.NameToLayer (layer);
		if (!active) go.SetActive (false);
		return go;
	}

	static Text Label (string name, string text, GameObject parent = null, bool active = true)
	{
		Text label = Make (name, 0, 0, parent, active).AddComponent<Text> ();
		label.text = text;
		return label;
	}

	static Image Picture (string name, GameObject parent = null, bool active = true)
	{
		return Make (name, 0, 0, parent, active).AddComponent<Image> ();
	}

	static Button Press (string name, GameObject parent = null, bool active = true, string caption = null)
	{
		GameObject go = Picture (name, parent, active).gameObject;
		if (caption != null) Label (name + "Label", caption, go);
		return go.AddComponent<Button> ();
	}

	static Sprite Art (string name) { return new Sprite { name = name }; }

	static Sprite[] Arts (string name, int count) { return Enumerable.Range (0, count).Select (i => Art (name + i)).ToArray (); }

	static AudioClip[] Sounds (string name, int count) { return Enumerable.Range (0, count).Select (i => new AudioClip { name = name + i }).ToArray (); }

	static T Box<T> (GameObject go, bool trigger, float w = 1, float h = 1) where T : Component, new()
	{
		BoxCollider2D box = go.AddComponent<BoxCollider2D> ();
		box.isTrigger = trigger;
		box.size = new Vector2 (w, h);
		return go.AddComponent<T> ();
	}

	static Rigidbody2D Body (GameObject go, bool kinematic, float vx = 0, float gravity = 1)
	{
		Rigidbody2D body = go.AddComponent<Rigidbody2D> ();
		body.isKinematic = kinematic;
		body.velocity = new Vector2 (vx, 0);
		body.gravityScale = gravity;
		return body;
	}

	static GameObject MakeCamera (float x)
	{
		GameObject cam = Make ("Main Camera", x, 0, tag: "MainCamera");
		cam.transform.position = new Vector3 (x, 0, -10);
		cam.AddComponent<Camera> ();
		return cam;
	}

	static void BuildStart ()
	{
		MakeCamera (0);
		Start start = Make ("Start").AddComponent<Start> ();
		start.Loadingscreen = Label ("Loadingscreen", "Loading...", null, false).gameObject;
	}

	/// <summary>AudioManager, AudioEff and AdsManager: the first of each is kept across loads.</summary>
	static void Keepers ()
	{
		GameObject music = Make ("AudioManager");
		AudioManager audioManager = music.AddComponent<AudioManager> ();
		audioManager.audioMan = music.AddComponent<AudioSource> ();
		audioManager.bgAudio = Sounds ("bg", 4);
		GameObject effects = Make ("AudioEff");
		AudioEff audioEff = effects.AddComponent<AudioEff> ();
		audioEff.audioEffSource = effects.AddComponent<AudioSource> ();
		audioEff.soundEff = Sounds ("sound", 1);
		audioEff.exploresion = Sounds ("explosion", 9);
		Make ("AdsManager").AddComponent<AdsManager> ();
	}

	/// <summary>The shop, in the menu or in the game; each slot 0 to 9 (9 is a life).</summary>
	static ShopManager Shop (GameObject canvas, GameObject loadingscreen, GameObject moreCoinInGP, GameObject moreCoinInMN)
	{
		ShopManager shop = canvas.AddComponent<ShopManager> ();
		shop.highlight = Enumerable.Range (0, 10).Select (i => Picture ("highlight" + i, canvas)).ToArray ();
		shop.coinText = Label ("ShopCoin", "0", canvas);
		shop.content = Make ("content", 0, 0, canvas).AddComponent<RectTransform> ();
		shop.currentGun = Arts ("gun", 10);
		shop.currtenGunImg = Picture ("currentGun", canvas);
		shop.gunprice = new[] { 100, 300, 500, 700, 900, 1100, 1300, 1500, 200 };
		shop.gunIndex = Enumerable.Range (0, 10).ToArray ();
		shop.buy = Press ("Buy", canvas, caption: "Buy");
		shop.equip = Press ("Equip", canvas, caption: "Equip");
		shop.buyAtMenu = shop.buy;
		shop.equipAtMenu = shop.equip;
		shop.curretnLife = Label ("curretnLife", "3", canvas);
		shop.buySpr = Arts ("buy", 2);
		shop.equipSpr = Arts ("equip", 2);
		shop.GiaTien = Enumerable.Range (1, 9).Select (i => Make ("price" + i, 0, 0, canvas)).ToArray ();
		shop.hinhCoin = Enumerable.Range (0, 10).Select (i => Picture ("coinIcon" + i, canvas)).ToArray ();
		shop.tickDaMua = Art ("tick");
		shop.Loadingscreen = loadingscreen;
		shop.moreCoinInGP = moreCoinInGP;
		shop.moreCoinInMN = moreCoinInMN;
		return shop;
	}

	/// <summary>The kills-for-coins canvas with its pop-up, hidden until opened.</summary>
	static GameObject MoreCoinCanvas (string name, GameObject shop, GameObject loadingscreen)
	{
		GameObject canvas = Make (name, active: false);
		MoreCoin moreCoin = canvas.AddComponent<MoreCoin> ();
		moreCoin.coin = Label ("MoreCoinCoin", "0", canvas);
		moreCoin.totalKill = Label ("TotalKill", "0", canvas);
		moreCoin.exchangeValue = new[] { "100", "200", "500" }.Select ((v, i) => Label ("kills" + i, v, canvas)).ToArray ();
		moreCoin.exchanged = new[] { "50", "120", "300" }.Select ((v, i) => Label ("coins" + i, v, canvas)).ToArray ();
		moreCoin.Loadingscreen = loadingscreen;
		moreCoin.shop = shop;
		moreCoin.morecoin = canvas;
		moreCoin.FreeGold = Make ("FreeGold", 0, 0, canvas, false);
		GameObject popUp = Make ("PopUp", 0, 0, canvas);
		PopUp pop = popUp.AddComponent<PopUp> ();
		pop.anim = popUp.AddComponent<Animator> ();
		pop.curretnHave = Label ("Current", "0", popUp);
		pop.need = Label ("Need", "0", popUp);
		pop.added = Label ("Added", "0", popUp);
		pop.FreeGold = moreCoin.FreeGold;
		moreCoin.popUp = popUp;
		moreCoin.current = pop.curretnHave.gameObject;
		moreCoin.need = pop.need.gameObject;
		moreCoin.added = pop.added.gameObject;
		return canvas;
	}

	static void BuildNewGame ()
	{
		MakeCamera (0);
		GameObject loading = Label ("Loadingscreen", "Loading...", null, false).gameObject;
		GameObject shopCanvas = Make ("ShopCanvas");
		GameObject moreCoinCanvas = MoreCoinCanvas ("MoreCoinCanVas", shopCanvas, loading);
		Shop (shopCanvas, loading, moreCoinCanvas, moreCoinCanvas);
		MenuManager menu = Make ("MenuManager").AddComponent<MenuManager> ();
		menu.ShopCanvas = shopCanvas;
		menu.MoreCoinCanVas = moreCoinCanvas;
		FacebookManager facebook = Make ("FacebookManager").AddComponent<FacebookManager> ();
		facebook.logInBtn = Press ("LogInBtn", caption: "Log in").gameObject;
		facebook.shareBtn = Press ("ShareBtn", caption: "Share").gameObject;
		Make ("LoadLevel1").AddComponent<LoadLevel1> ().Loadingscreen = loading;
		NewGameBtn newGameBtn = Make ("NewGameBtn").AddComponent<NewGameBtn> ();
		newGameBtn.newGame = Press ("NewGame", caption: "New game").gameObject;
		newGameBtn.newGame1 = Press ("NewGame1", caption: "Continue").gameObject;
		Keepers ();
	}

	static void BuildGamePlay ()
	{
		GameObject cam = MakeCamera (0);
		cam.AddComponent<CameraFollow> ();
		GameObject background = Make ("Background", 0, 0, cam);
		background.AddComponent<Renderer> ();
		background.AddComponent<Move_lop1> ().speed = 0.1f;
		GameObject mapObject = Make ("MapSprite", 0, 0, cam);
		MapSprite map = mapObject.AddComponent<MapSprite> ();
		map.spr = mapObject.AddComponent<SpriteRenderer> ();
		map.mapBlock = Arts ("map", 4);
		GameObject demo = Make ("Demo2", 0, 4);
		demo.AddComponent<Animator> ();
		demo.AddComponent<Demo2> ();
		Make ("DieEffect", 0, 3).AddComponent<DieEffect> ();
		Make ("Hint", 0, 2).AddComponent<ActiveGameObject> ();

		// The ground breaks off between x 300 and 303, where the runner falls out of view, and goes on
		// to x 603; a block hangs over it at x 150, a wall to a jumping runner.
		Make ("Ground", 140, -8.5f, layer: "Ground").AddComponent<BoxCollider2D> ().size = new Vector2 (320, 10);
		Make ("Ground", 453, -8.5f, layer: "Ground").AddComponent<BoxCollider2D> ().size = new Vector2 (300, 10);
		Make ("Wall", 150, -1, layer: "Ground").AddComponent<BoxCollider2D> ();

		GameObject loading = Label ("Loadingscreen", "Loading...", null, false).gameObject;
		GameObject hideAfterDie = Make ("HideAfterDie");
		UIManager ui = Make ("UIManager").AddComponent<UIManager> ();
		ui.distanceAchivedTxt = Label ("Distance", "0", hideAfterDie);
		ui.achived = ui.distanceAchivedTxt;
		ui.zero = Label ("Zero", "", hideAfterDie);
		ui.coinAchive = Label ("Coin", "0", hideAfterDie);
		GameObject deadPanel = Make ("DeadPanel", active: false);
		ui.youRanTxt = Label ("YouRan", "0", deadPanel);
		ui.youKillTxt = Label ("YouKill", "0", deadPanel);
		GameObject body = Make ("DeadBody", 0, 0, deadPanel);
		body.AddComponent<SpriteRenderer> ();
		body.AddComponent<DeadScipt> ().speed = 1;
		ScoreManager score = Make ("ScoreManager").AddComponent<ScoreManager> ();
		score.ChangeMapEff = Make ("ChangeMapEff", 0, 0, cam, false);
		score.ChangeMapEff.AddComponent<SpriteRenderer> ();
		score.newRecode = Label ("NewRecord", "New record!", deadPanel, false).gameObject;
		score.obj = score.ChangeMapEff;

		GameObject player = Player (deadPanel);
		GameManager game = Make ("GameManager").AddComponent<GameManager> ();
		game.obj = player;
		game.deadCharacter = Corpse ();
		game.jumpBtn = Press ("JumpBtn", hideAfterDie, caption: "Jump").gameObject;
		game.fireBtn = Press ("FireBtn", hideAfterDie, caption: "Fire").gameObject;
		game.hideAfterDie = hideAfterDie;
		game.transparentPanel = Press ("TransparentPanel", null, false, "Tap to go on").gameObject;
		game.liveHeart1 = Picture ("Heart1", hideAfterDie).gameObject;
		game.liveHeart2 = Picture ("Heart2", hideAfterDie).gameObject;
		game.liveHeart3 = Picture ("Heart3", hideAfterDie).gameObject;
		GameObject shotCounter = Make ("ShotCounter", 0, 0, hideAfterDie, false);
		shotCounter.AddComponent<GunTime> ().gunValue = Label ("ShotTime", "35", shotCounter);
		game.obj1 = shotCounter;
		game.objCountDown = Make ("CountDown", 0, 0, hideAfterDie, false);
		game.objCountDown.AddComponent<GunTimeSecond> ();
		Label ("CountDownText", "countdown", game.objCountDown);
		game.obj3 = Make ("Restore", 0, 0, hideAfterDie, false);
		game.obj3.AddComponent<Restore> ().restore = game.obj3.AddComponent<Image> ();
		game.gunObj = Guns (player);
		game.gunType = game.gunObj;
		game.snowNrain = new[] { Make ("Snow"), Make ("Rain") };

		GameObject shopCanvas = Make ("ShopCanvas", active: false);
		GameObject moreCoinInGP = MoreCoinCanvas ("MoreCoinGP", shopCanvas, loading);
		Shop (shopCanvas, loading, moreCoinInGP, moreCoinInGP);
		game.ShopCanvas = shopCanvas;
		game.playAtShop = Press ("PlayAtShop", shopCanvas, caption: "Play");
		game.playAtMoreCoin = Press ("PlayAtMoreCoin", moreCoinInGP, caption: "Play");
		Make ("DieShowAds").AddComponent<DieShowAds> ();
		Make ("GoogleAdsDemo").AddComponent<GoogleAdsDemo> ();
		Make ("LoadMenu").AddComponent<LoadMenu> ().Loadingscreen = loading;

		ItemGenerate items = Make ("ItemGenerate").AddComponent<ItemGenerate> ();
		items.size = 5;
		items.Item = Items ();
		Enemies ();
		ObjectPoolingTest bullets = Make ("ObjectPoolingTest").AddComponent<ObjectPoolingTest> ();
		bullets.listObjPools = new List<GameObject> ();
		bullets.bullet = new[] { Bullet<fireShowEff> ("fireShowEff"), Bullet<FireFly> ("FireFly"), Bullet<FireBound> ("FireBound") };
		for (int i = 0; i < 4; i++) {
			Spike<Skipe> ("Skipe", 40 + 60 * i);
			Spike<SkipeDoc1> ("SkipeDoc1", 70 + 60 * i);
			Box<Obj> (Make ("Obj", 25 + 30 * i, -1, tag: "Mep", layer: "Mep"), true, 3, 0.5f).mapBlockIndex = i;
		}
		Keepers ();
	}

	static GameObject Player (GameObject deadPanel)
	{
		GameObject player = Make ("Player", -5, -3, tag: "Player");
		Rigidbody2D body = Body (player, false, 0, 5.5f);
		PlayerMover mover = Box<PlayerMover> (player, false);
		mover.col = player.GetComponent<BoxCollider2D> ();
		player.AddComponent<Animator> ();
		SpriteRenderer look = player.AddComponent<SpriteRenderer> ();
		mover.playerSpeed = 7;
		mover.playerJumpForce = 20;
		mover.checkGroundPos = Make ("checkGroundPos", -5, -3.55f, player).transform;
		mover.checkwall = Make ("checkwall", -4.4f, -3, player).transform;
		mover.idle = Arts ("idle", 2);
		mover.hurt = Arts ("hurt", 2);
		PlayerDie die = player.AddComponent<PlayerDie> ();
		die.deadPanel = deadPanel;
		die.dieSprite = Arts ("die", 2);
		PlayerGetGun getGun = player.AddComponent<PlayerGetGun> ();
		getGun.protecCircle = Host.Prefab (Make ("Shield", tag: "PlayerProtect"));
		Box<SpriteRenderer> (getGun.protecCircle, true, 0.3f, 0.3f);
		player.AddComponent<CheckOutScreen> ().col = mover.col;
		PlayerSprite sprite = player.AddComponent<PlayerSprite> ();
		sprite.playerBoy = Art ("boy");
		sprite.playerGirl = Art ("girl");
		sprite.playerSpr = look;
		Make ("Leg", -5, -3.4f, player).AddComponent<PlayerLeg> ();
		return player;
	}

	/// <summary>The nine guns the player holds, 0 shown; 1, 3 and 6 carry their scripts.</summary>
	static GameObject[] Guns (GameObject player)
	{
		string[] names = { "ShortGun", "M16A1", "Bazoka", "Freezer", "Light", "Flame", "Ms07a", "Jetpack", "Laser" };
		GameObject[] guns = names.Select ((n, i) => Make (n, -4.6f, -3, player, i == 0)).ToArray ();
		m16Gun m16 = guns[1].AddComponent<m16Gun> ();
		m16.anim = guns[1].AddComponent<Animator> ();
		m16.spr = guns[1].AddComponent<SpriteRenderer> ();
		freezer freeze = guns[3].AddComponent<freezer> ();
		freeze.anim = guns[3].AddComponent<Animator> ();
		freeze.spr = guns[3].AddComponent<SpriteRenderer> ();
		ms07a ms = Box<ms07a> (guns[6], true, 1.5f, 1.5f);
		ms.col = guns[6].GetComponent<BoxCollider2D> ();
		ms.anim = guns[6].AddComponent<Animator> ();
		ms.spr = guns[6].AddComponent<SpriteRenderer> ();
		ms.img = Art ("ms07aStill");
		ms.eff = Make ("ms07aEff", -4.6f, -3, guns[6]);
		return guns;
	}

	static GameObject Corpse ()
	{
		GameObject corpse = Host.Prefab (Make ("DeadCharacter"));
		corpse.AddComponent<SpriteRenderer> ();
		Body (corpse, true);
		corpse.AddComponent<playerDead> ().dead = Arts ("dead", 2);
		return corpse;
	}

	/// <summary>The twelve item prefabs, in the order ItemGenerate pools them.</summary>
	static GameObject[] Items ()
	{
		GameObject question = Host.Prefab (Make ("questionBlock", tag: "block"));
		Box<questionBlock> (question, true).col = question.GetComponent<BoxCollider2D> ();

		GameObject coinBlock = Host.Prefab (Make ("CoinBlock"));
		Box<CoinBlock> (coinBlock, true, 3, 1);
		coinBlock.AddComponent<CoinType> ().coin = Enumerable.Range (0, 3).Select (i => {
			GameObject coin = Make ("Coin", i - 1, 0, coinBlock, tag: "Coin");
			coin.AddComponent<Animator> ();
			coin.AddComponent<SpriteRenderer> ();
			Box<Coin> (coin, true, 0.5f, 0.5f).originalCoin = Art ("coin");
			return coin;
		}).ToArray ();

		GameObject tree = Host.Prefab (Make ("CayThong"));
		tree.AddComponent<CayThong> ().anim = tree.AddComponent<Animator> ();
		tree.AddComponent<SpriteRenderer> ();

		GameObject fireLine = Host.Prefab (Make ("CauLua1", tag: "caulua", layer: "caulua"));
		Body (fireLine, true);
		Box<CauLua1> (fireLine, true, 1, 3);

		GameObject fireBall = Host.Prefab (Make ("FireBall", layer: "cauluaok"));
		Body (fireBall, true);
		Box<FireBall> (fireBall, true);

		GameObject ice = Host.Prefab (Make ("IceBroken"));
		ice.AddComponent<IceBroken> ().anim = ice.AddComponent<Animator> ();

		GameObject blood = Host.Prefab (Make ("Blood"));
		blood.AddComponent<Blood> ();
		GameObject birdBlood = Host.Prefab (Make ("BirdBlood"));
		birdBlood.AddComponent<BirdBlood> ();

		GameObject bullet = Host.Prefab (Make ("Daudan"));
		Daudan daudan = bullet.AddComponent<Daudan> ();
		daudan.rb = Body (bullet, false);
		daudan.daudanSpr = bullet.AddComponent<SpriteRenderer> ();

		GameObject flash = Host.Prefab (Make ("Flash"));
		flash.AddComponent<Flash> ();
		GameObject broken = Host.Prefab (Make ("Destroy"));
		broken.AddComponent<Destroy> ().anim = broken.AddComponent<Animator> ();
		GameObject bonus = Host.Prefab (Make ("CoinBN"));
		bonus.AddComponent<CoinBN> ();
		return new[] { question, coinBlock, tree, fireLine, fireBall, ice, blood, birdBlood, bullet, flash, broken, bonus };
	}

	static GameObject Enemy<T> (string name, int index, bool flying) where T : Component, new()
	{
		GameObject enemy = Host.Prefab (Make (name, tag: "enemy", layer: "Zombie"));
		Body (enemy, flying, flying ? -4 : 0);
		Box<T> (enemy, false);
		enemy.AddComponent<ZombieIndex> ().zombieIndex = index;
		return enemy;
	}

	static void Enemies ()
	{
		EnemyGenerate gen = Make ("EnemyGenerate").AddComponent<EnemyGenerate> ();
		gen.size = 3;
		gen.listObjPools = new List<GameObject> ();
		GameObject zombie = Enemy<zombieMove> ("Zombie", 1, false);
		gen.enemy = new[] { zombie, Enemy<Bird> ("Bird", 2, true), Enemy<zombieMove> ("Zombie3", 3, false), Enemy<BossBird> ("BossBird", 2, true) };
		gen.bossCharacte = Host.Prefab (Make ("Boss", tag: "enemy"));
		gen.bossCharacte.AddComponent<ZombieIndex> ().zombieIndex = 5;
		gen.bossCharacte.AddComponent<SpriteRenderer> ();
		Make ("birdPos", -1, -1, gen.bossCharacte);
		GameObject marker = Host.Prefab (Make ("GetGenPos"));
		Body (marker, false);
		Box<GetGenPos> (marker, false, 0.5f, 0.5f).Zombie = zombie;
		gen.getGenPos = marker;
	}

	static GameObject Bullet<T> (string name) where T : Component, new()
	{
		GameObject bullet = Host.Prefab (Make (name, tag: "Bullet"));
		Body (bullet, true, 15);
		T script = Box<T> (bullet, true, 0.5f, 0.5f);
		if (script is fireShowEff eff) {
			eff.anim = bullet.AddComponent<Animator> ();
			eff.col = new[] { bullet.GetComponent<BoxCollider2D> () };
		}
		return bullet;
	}

	static void Spike<T> (string name, float x) where T : Component, new()
	{
		GameObject spike = Make (name, x, -3);
		Rigidbody2D rig = Body (spike, true);
		T script = Box<T> (spike, true);
		SpriteRenderer[] spr = { Make ("spr0", x, -3, spike).AddComponent<SpriteRenderer> (), Make ("spr1", x, -3, spike).AddComponent<SpriteRenderer> () };
		if (script is Skipe skipe) {
			skipe.spr = spr;
			skipe.skipeSpr = Arts ("spike", 2);
			skipe.rig = rig;
		} else if (script is SkipeDoc1 doc) {
			doc.spr = spr;
			doc.skipeSpr = Arts ("spikeDoc", 2);
			doc.rig = rig;
		}
	}
}
