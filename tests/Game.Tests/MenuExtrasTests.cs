/*
 * Drives the achievement cards, the credits panel with its site button, the demo notice and the
 * cheat prompt through frames, pointer moves, clicks and key presses, then checks sprites,
 * colliders, texts, sounds and saved preferences. Each test calls Base first, then builds its
 * objects and lets Fill give every empty inspector slot a blank object so the scripts find their
 * references. The shared static music and langs fields come from Base, so the order Base, build,
 * Fill, then Host.Frame has to hold.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Menu jobs J12-J14: achievement cards, credits and website, demo notice and cheat prompt.
public partial class MenuTests
{
	// Eleven hidden cards "Card0".."Card10", titles "Head<language>", texts "Body<language>".
	static Cards_achiev[] Deck()
	{
		// Card i sits at x = i - 5, so the eleven cards take x from -5 to 5. All of them are built
		// before the loop so that each card's AllLight can list every card, itself included.
		Cards_achiev[] cards = Enumerable.Range(0, 11).Select(i => Button("Card" + i, i - 5).AddComponent<Cards_achiev>()).ToArray();
		foreach (Cards_achiev c in cards)
		{
			// J12 sets the preference "Card3" and expects cards[3] shown, so the card's own name
			// is the key it is checked against.
			c.MyName = c.name;
			// Five entries, one per language index: language 1 gives "Head1" and "Body1".
			c.TextHead = Enumerable.Range(0, 5).Select(i => "Head" + i).ToArray();
			c.TextBody = Enumerable.Range(0, 5).Select(i => "Body" + i).ToArray();
			c.AllLight = cards.Select(o => o.gameObject).ToArray();
			// The light starts off so that J12 can see hovering turn it on.
			Fill(c).MyLight.SetActive(false);
			// With every sprite hidden, card 3 showing and card 4 staying hidden after one frame
			// can only come from the saved flag.
			c.GetComponent<SpriteRenderer>().enabled = false;
		}
		return cards;
	}

	// J12
	[Fact]
	public void AnEarnedCardShowsLightsUpAndGivesItsTitleOnClickUntilThePanelIsLeft()
	{
		Base(1);
		PlayerPrefs.SetInt("Card3", 1);
		Cards_achiev[] cards = Deck();
		Cards_achiev card = cards[3];
		Jump_b back = Button("Back").AddComponent<Jump_b>();
		// The back button shares card 3's Head, so Escape can be seen blanking the title the click
		// wrote.
		back.Esc = back.Achiev = true;
		back.Cards = cards.Select(c => c.gameObject).ToArray();
		back.Head = card.Head;
		Fill(back);
		Host.Frame();
		Assert.True(Shown(card.gameObject));
		Assert.False(Shown(cards[4].gameObject));
		Host.Pointer = card.gameObject;
		Host.Frame();
		Assert.True(card.MyLight.activeSelf);

		Click(card.gameObject);
		Assert.Equal("Head1", Scene.TextOf(card.Head));
		Assert.Equal("Body1", Scene.TextOf(card.Body_S));
		Assert.False(card.MyLight.activeSelf);
		// The earned card's click sounds ErrorSound through the Pause_Audio source.
		Assert.Same(music.ErrorSound, Sfx.clip);
		Press(KeyCode.Escape);

		Assert.Equal("", Scene.TextOf(card.Head));
		// The reset label spans two lines, split by the newline.
		Assert.Equal("Reset game\nprogress", Scene.TextOf(back.ResetProgres));
	}

	// Languages 2 and 4 write the reserve texts and blank the main ones; "_Cheats" 1 brands the
	// player a cheater.
	[Theory]
	[InlineData(2, 0, "Head2")]
	[InlineData(1, 1, "YouACheaterHead1")]
	[InlineData(4, 1, "YouACheaterHead4")]
	public void CardTextsFollowTheLanguageSetAndBrandCheaters(int lang, int cheats, string head)
	{
		Base(lang);
		PlayerPrefs.SetInt("_Cheats", cheats);
		Cards_achiev card = Deck()[0];
		// Language 1 writes the main Head_S and Body and blanks Body_reserved, while 2 and 4 do
		// the reverse. "old" goes on the body that must end blank, so the last assert sees it
		// cleared.
		bool main = lang == 1;
		(main ? card.Body_reserved : card.Body).GetComponent<TextMesh>().text = "old";
		Host.Frame();

		Click(card.gameObject);

		Assert.Equal(head, Scene.TextOf(main ? card.Head_S : card.Head_S_reserved));
		// The body is the head with "Head" swapped for "Body", for example "YouACheaterHead4"
		// gives "YouACheaterBody4".
		Assert.Equal(head.Replace("Head", "Body"), Scene.TextOf(main ? card.Body : card.Body_reserved));
		Assert.Equal("", Scene.TextOf(main ? card.Body_reserved : card.Body));
	}

	// J13
	[Fact]
	public void CreditsOpenOnClickCloseOnTheNextKeyAndTheSiteButtonOpensTheSite()
	{
		Base(3);
		Authors credits = Button("Authors").AddComponent<Authors>();
		// Fill turns every one of these slots into a blank object. Lang[3] is in the panel because
		// Base(3) saves language 3.
		credits.Lang = new GameObject[5]; credits.AllColider = new GameObject[13];
		Fill(credits);
		GameObject[] panel = { credits.DarkAuthor, credits.Clip, credits.Medal1, credits.Medal2, credits.Lang[3] };
		// Everything starts hidden, so the click visibly shows the panel and Lang[3] while Lang[1]
		// stays hidden.
		foreach (GameObject o in panel.Concat(credits.Lang)) o.SetActive(false);
		Button("Site").AddComponent<Gotowebsite>();
		Host.Frame();

		Click(credits.gameObject);
		Assert.All(panel, o => Assert.True(o.activeSelf));
		Assert.False(credits.Lang[1].activeSelf);
		Assert.False(On(credits.AllColider[12]));
		// Space, not Escape: any key closes the credits and gives collider 12 back.
		Press(KeyCode.Space);
		Assert.All(panel, o => Assert.False(o.activeSelf));
		Assert.True(On(credits.AllColider[12]));
		Click(GameObject.Find("Site"));

		Assert.Equal("http://studio.example/", Host.OpenedUrl);
	}

	// J14
	[Fact]
	public void TheDemoNoticeFadesInThenAKeyReleasesTheMainButtons()
	{
		Base(1);
		GameObject[] main = MainButtons();
		foreach (GameObject b in main) b.GetComponent<BoxCollider2D>().enabled = false;
		Jump_b play = Fill(main[0].AddComponent<Jump_b>());
		play.Demo = true;
		DemoText demo = Scene.Make("Demo", typeof(DemoText)).GetComponent<DemoText>();
		demo.Collid = main; demo.TextObj = new GameObject[7]; demo.Step = 1;
		Fill(demo);
		Host.Frame();
		Press(KeyCode.Space);
		// One key while the notice is still fading in neither destroys it nor clears play.Demo.
		Assert.True(demo && play.Demo);
		Until(() => demo.Go);
		// By the time Go is set, both the text and the sprite have faded past alpha 1.
		Assert.True(demo.TextObj[6].GetComponent<TextMesh>().color.a > 1);
		Assert.True(demo.TextObj[0].GetComponent<SpriteRenderer>().color.a > 1);

		Press(KeyCode.Space);

		// A destroyed Unity object tests false, so this checks that the notice was destroyed.
		Assert.False(demo);
		Assert.False(play.Demo);
		Assert.All(main, b => Assert.True(On(b)));
	}

	// The prompt opens from a cheat button only while "_Cheats" is 0 (Game_DB, absent here, sets it
	// to 1 at each menu start). Yes saves the three flags and opens the button's panel; No saves
	// nothing and gives the buttons back.
	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void TheCheatPromptYesSavesTheFlagsAndGoesOnNoSavesNothing(bool accept)
	{
		Base(1);
		GameObject[] main = MainButtons();
		GameObject prompt = Hidden("Prompt");
		QuestionnaireCheat q = prompt.AddComponent<QuestionnaireCheat>();
		// Yes saves _Descentless and _Landing as 1 from these flags.
		q.Descentless = q.Landing = true;
		q.ColliderOn = main; q.totalColliderActives = 4;
		Jump_b play = main[0].AddComponent<Jump_b>();
		play.QCheat = play.Main = true;
		play.QuestionnaireCheat = prompt; play.ColliderActives = main; play.totalColliderActives = 4;
		play.Play = main[0]; play.Settings = main[1]; play.Info = main[2]; play.Exit = main[3];
		Fill(play).Where.SetActive(false);
		Yes_QuestionnaireCheat yesB = Button("Yes").AddComponent<Yes_QuestionnaireCheat>();
		yesB.Buttons = new[] { main[0], main[0] };
		No_QuestionnaireCheat noB = Button("No").AddComponent<No_QuestionnaireCheat>();
		yesB.QuestionnaireCheat = noB.QuestionnaireCheat = prompt;
		yesB.transform.parent = noB.transform.parent = prompt.transform;
		Host.Frame();

		Click(main[0]);
		Assert.True(prompt.activeSelf);
		Assert.DoesNotContain(main, On);
		// Language 1 picks "CheaterSure1" from the table Base filled.
		Assert.Equal("CheaterSure1", Scene.TextOf(play.TextQEng));
		Click(accept ? yesB.gameObject : noB.gameObject);

		Assert.False(prompt.activeSelf);
		Assert.Equal(accept, play.Where.activeSelf);
		// Yes clears QCheat and keeps Play's collider off while Where opens. No keeps QCheat set
		// and re-enables Play.
		Assert.Equal(!accept, play.QCheat);
		Assert.Equal(!accept, On(main[0]));
		Assert.Equal(accept ? 1 : 0, PlayerPrefs.GetInt("_Descentless"));
		Assert.Equal(accept ? 1 : 0, PlayerPrefs.GetInt("_Landing"));
		Assert.Equal(accept ? 1 : 0, PlayerPrefs.GetInt("_Cheats"));
		// GetInt gives 0 whether _Megastrike is stored as 0 after Yes or absent after No, so only
		// HasKey tells the two apart.
		Assert.Equal(accept, PlayerPrefs.HasKey("_Megastrike"));
		Assert.Equal(0, PlayerPrefs.GetInt("_Megastrike"));
	}
}
