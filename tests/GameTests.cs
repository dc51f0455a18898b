// Plays the game through the console host, as a player does: one test for each thing a player can do,
// and then the branches that those rest on.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {
	readonly StringWriter output = new StringWriter();

	/// <summary>
	/// Every test gets a new instance. Engine's state is static, so Begin's reload destroys
	/// whatever an earlier test left, and a fresh writer means that Count sees only this test's
	/// lines.
	/// </summary>
	public GameTests () {
		Console.SetOut(output);
		Program.Begin();
	}

	/// <summary>
	/// After a reload the cached GameMaster is destroyed and compares equal to null, so the getter
	/// looks it up again in the new scene.
	/// </summary>
	static GameMaster master { get { return GameMaster.instance; } }

	static void Run (params string[] commands) {
		foreach (string c in commands) Program.Command(c);
	}

	/// <summary>
	/// Return on the title loads pla_Loading, and Return again loads pla_level.
	/// </summary>
	static void Level () {
		Run("key Return", "key Return");
	}

	/// <summary>
	/// The E presses come one per frame while the Player is inside the trigger; the exit removes
	/// the contact, so later frames send no more OnTriggerStay.
	/// </summary>
	static void Press (string trigger, int times) {
		Run("enter " + trigger);
		for (int i = 0; i < times; i++) Run("key E");
		Run("exit " + trigger);
	}

	/// <summary>
	/// An unknown name throws here, because List.Find returns null.
	/// </summary>
	static Transform Of (string name) {
		return Engine.objects.Find(g => g.name == name).transform;
	}

	int Count (string line) {
		return output.ToString().Split('\n').Count(l => l == line);
	}

	[Fact]
	public void TitleKeysLoadTheGameOrTheCreditsOrQuit () {
		// E does nothing on the title, so only the two level lines are written.
		Run("key E", "key Return");
		Assert.Equal("level pla_Inicio\nlevel pla_Loading\n", output.ToString());
		// Begin also resets Engine.quit, so Escape can be checked on a fresh title.
		Program.Begin();
		Run("key Backspace");
		Assert.Equal(1, Count("level pla_Credits"));
		Program.Begin();
		Run("key Escape");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void ReturnLeavesTheTutorialForTheLevel () {
		Run("key Return", "key Return");
		Assert.Equal(1, Count("level pla_level"));
	}

	[Fact]
	public void TheLevelReadsTheFourStartPositions () {
		Level();
		// The frames that "wait" runs let each script's Start happen.
		Run("wait");
		Assert.Equal(new[] { new Vector3(0, 0, 0), new Vector3(100, 0, 0), new Vector3(200, 0, 0), new Vector3(300, 0, 0) }, master.players);
	}

	[Fact]
	public void TabSavesThePositionAndMovesToTheNextCharacter () {
		Level();
		Of("Player").position = new Vector3(5, 2, 0);
		Run("key Tab");
		Assert.Equal(new Vector3(5, 2, 0), master.players[0]);
		Assert.Equal(new Vector3(100, 0, 0), Of("Player").position);
		Assert.Equal("Kojima", Of("str_stripe").GetComponent<Image>().sprite.name);
		Assert.Equal(302, Of("Pin_Cube").position.y);
		Run("key Tab");
		Assert.Equal(5, Of("Pin_Cube").position.y);
		Assert.Equal(2, master.playerface);
	}

	[Fact]
	public void SwitchSkipsFinishedSlotsAndLiftsShigeruAboveTheFloor () {
		Level();
		Of("Agu_Water").position = new Vector3(300, 2, 0);
		// Kojima and Iwata are killed, so Tab from slot 0 skips slots 1 and 2 and lands on 3. The
		// water stands at y 2, so the player is placed at y 3.
		Run("enter Pin_Death Pin_Pincho", "enter TNT_Death TNT_Explosive", "key Tab");
		Assert.Equal(3, master.playerface);
		Assert.Equal(new Vector3(300, 3, 0), Of("Player").position);
	}

	[Fact]
	public void EscapeInTheLevelGoesBackToTheTitle () {
		Level();
		Run("key Escape");
		Assert.Equal(2, Count("level pla_Inicio"));
	}

	[Fact]
	public void TheEleButtonStartsTheDangerOnce () {
		Level();
		// Two presses, but the effects and the line asserted below happen only once.
		Press("ele_script_1", 2);
		Assert.Equal(12, Of("Ele_Light").GetComponent<Light>().range);
		Assert.Equal(2, Of("Ele_Light").GetComponent<Light>().intensity);
		Assert.Equal(10, Of("Sun").GetComponent<Light>().range);
		Assert.Contains("sound buttonClip\nsound waterClip\nsound electricityClip\nanimator Ele_Button press\nanimation TNT_Spark\n", output.ToString());
		Assert.True(master.Lighting.activeSelf && master.Pin_Bal_Holder.activeSelf && master.Agu_waterUp && master.Pin_BlockDown);
		Assert.Equal(1, Count("lel mataste a todos"));
	}

	[Theory]
	[InlineData("Ele_Script_Chai", "animation Ele_Chain\nanimation Pin_Chain\nsound chainClip\n")]
	[InlineData("Ele_Button_Final_Script", "animation Ele_DoorFinal\n")]
	public void EInsideTheTriggerPlaysItsAnimations (string trigger, string lines) {
		Level();
		Press(trigger, 1);
		Assert.EndsWith(lines, output.ToString());
	}

	[Fact]
	public void MolyDiesOnPurposeOnce () {
		Level();
		Press("Ele_Suicide_Script", 2);
		Assert.False(master.playersActive[0]);
		Assert.Equal("Murio Moly", master.Gen_Info.text);
		Assert.Equal(1, master.Win_count);
		Assert.Equal(1, master.playerface);
	}

	[Fact]
	public void TheCameraShakesAndMolyDiesOnce () {
		Level();
		// Half a second is 25 frames, long enough to see the shake while it is under way.
		Run("enter CameraShake", "wait 0.5");
		Assert.NotEqual(new Vector3(100, 0, 0), Of("Player").position);
		Run("wait 1");
		Vector3 rest = Of("Player").position;
		Run("wait 1");
		Assert.Equal(rest, Of("Player").position);
		// Entering again after leaving doesn't kill Moly a second time, so Win_count stays 1.
		Run("exit CameraShake", "enter CameraShake");
		Assert.Equal("Moly is Dead", master.Gen_Info.text);
		Assert.Equal(1, master.Win_count);
	}

	[Theory]
	[InlineData("Pin_Death", "Pin_Pincho", 1, "Kojima is dead")]
	[InlineData("Agu_Death", "Agu_Water", 3, "Shigeru is dead")]
	[InlineData("TNT_Death", "TNT_Explosive", 2, "Iwata is dead")]
	public void AKillerFinishesTheRoomsCharacter (string trigger, string killer, int slot, string text) {
		Level();
		Run("enter " + trigger + " " + killer);
		Assert.False(master.playersActive[slot]);
		Assert.DoesNotContain(Engine.objects, g => g.name == killer);
		Assert.Equal(text, master.Gen_Info.text);
		Assert.Equal(1, master.Win_count);
		// Only Iwata's room, slot 2, plays the explosion.
		Assert.Equal(slot == 2 ? 1 : 0, Count("sound explosionClip"));
	}

	[Fact]
	public void NothingDiesWithoutAKillerOrWhileTheTntIsSaved () {
		Level();
		master.TNT_Save = true;
		// With no second word the Player is the one that enters, and it has no Killer tag. Iwata
		// is spared because TNT_Save is set.
		Run("enter Pin_Death", "enter TNT_Death TNT_Explosive");
		Assert.True(master.playersActive[1] && master.playersActive[2]);
		Assert.Equal(0, master.Win_count);
	}

	[Fact]
	public void SymbolDialsTurnWrapAndOpenTheDoorOnOneTwoZero () {
		Level();
		// The door needs the values 1, 2 and 0: dial 01 once, dial 02 twice, and dial 03 left
		// alone.
		Press("Gen_DialSimbol01", 1);
		Press("Gen_DialSimbol02", 1);
		Assert.Equal(0, Count("animation TNT_DoorFinal"));
		Press("Gen_DialSimbol02", 1);
		Assert.Equal(1, Count("animation TNT_DoorFinal"));
		// -sin(40°) is the z of an 80-degree turn about z, which is two presses of 40 degrees
		// each.
		Assert.Equal(-Math.Sin(40 * Math.PI / 180), Of("Gen_DialSimbol02").rotation.z, 4);
		Assert.Equal(3, Count("sound dialSymbolClip"));
		// A third press on dial 02 brings it back to 0, so each symbol dial has three values.
		Press("Gen_DialSimbol02", 1);
		Assert.Equal(0, master.Gen_DialSimbol02);
	}

	[Fact]
	public void NumberDialsTurnWrapAndOpenTheGrateOnTheCombination () {
		Level();
		Press("TNT_Dial01", 3);
		Press("TNT_Dial02", 1);
		Press("TNT_Dial03", 7);
		// Twelve presses leave dial 04 at 2, so each number dial wraps after ten values. The
		// combination 3, 1, 7, 2 is reached on press 2 and again on press 12, which is why the
		// line and the grate animation each appear twice.
		Press("TNT_Dial04", 12);
		Assert.Equal(2, master.TNT_Dial04);
		Assert.Equal(2, Count("ALguno se salvo"));
		// -sin(54°) is a 108-degree turn, three presses of 36 degrees; 3 + 1 + 7 + 12 gives the 23
		// sounds.
		Assert.Equal(-Math.Sin(54 * Math.PI / 180), Of("TNT_Dial01").rotation.z, 4);
		Assert.Equal(23, Count("sound dialNumberClip"));
		Assert.Equal(2, Count("animation Agu_Rejilla"));
	}

	[Fact]
	public void TheStrongboxShowsTheLeverThatSwitchesTheLightingOff () {
		Level();
		Press("ele_script_1", 1);
		Press("TNT_StrongBox_Script", 1);
		Assert.False(master.TNT_Strongox.activeSelf);
		Assert.True(master.TNT_Palanca.activeSelf);
		Press("TNT_Stick_Script", 1);
		Assert.EndsWith("sound buttonClip\nsound palancaClip\n", output.ToString());
		Assert.True(master.TNT_Stick02.activeSelf);
		Assert.False(master.TNT_Palanca.activeSelf || master.Lighting.activeSelf);
	}

	[Fact]
	public void TilesChangeTheRoomsWhilePressed () {
		Level();
		Run("enter Pin_Bal_Col1", "enter Pin_Bal_Col2", "enter Pin_Bal_Col3", "enter Pin_Bal_Col4");
		Assert.False(master.TNT_Cell_Render.activeSelf || master.Ele_Wall_Render.activeSelf);
		Assert.Equal(0.005f, master.Agu_Velocity);
		Assert.Equal(0.005f, master.Pin_Velocity);
		Assert.Equal(4, Count("sound tileClip"));
		// Leaving the tiles brings the cell back but not the wall, and it flips both speeds to
		// -0.005.
		Run("exit Pin_Bal_Col1", "exit Pin_Bal_Col2", "exit Pin_Bal_Col3", "exit Pin_Bal_Col4");
		Assert.True(master.TNT_Cell_Render.activeSelf);
		Assert.False(master.Ele_Wall_Render.activeSelf);
		Assert.Equal(-0.005f, master.Agu_Velocity);
		Assert.Equal(-0.005f, master.Pin_Velocity);
		Run("enter Pin_Bal_Col5", "enter Pin_Bal_Col6");
		Assert.Equal(-0.005f, master.Agu_Velocity);
		Assert.Equal(-0.005f, master.Pin_Velocity);
		Run("exit Pin_Bal_Col5", "exit Pin_Bal_Col6");
		Assert.Equal(0.005f, master.Agu_Velocity);
		Assert.Equal(0.005f, master.Pin_Velocity);
	}

	[Fact]
	public void ATileSinksWhilePressedAndRisesWhenLeft () {
		Level();
		Run("enter Pin_Bal_Col4", "wait");
		// After one second on the tile it has sunk to y -5.5; one second after leaving it is back
		// at 0.
		Assert.Equal(-5.5, Of("Pin_Bal_Col4").position.y, 4);
		Run("exit Pin_Bal_Col4", "wait");
		Assert.Equal(0, Of("Pin_Bal_Col4").position.y, 4);
	}

	[Fact]
	public void TheBlockComesDownAfterTheEleButtonAndStopsAt14 () {
		Level();
		Press("ele_script_1", 1);
		Run("enter Pin_Bal_Col4", "wait 20");
		// The spike comes down only after the Ele button. Once it is put below 14.7 it settles
		// just under 14.
		Assert.Equal(14.7, Of("Pin_Pincho").position.y, 2);
		Of("Pin_Pincho").position = new Vector3(100, 14.1f, 0);
		Run("wait 20");
		Assert.InRange(Of("Pin_Pincho").position.y, 13.99, 14);
	}

	[Fact]
	public void TheWaterRisesFasterWithTileTwoThanWithTileSix () {
		Level();
		Press("ele_script_1", 1);
		Run("enter Pin_Bal_Col2", "wait 10");
		// While tile 2 is held the water rises at 0.01 + 0.005 per second, and 10 seconds give
		// 0.15. With tile 6 the speed stays at -0.005, so the rate is 0.005 and another 10 seconds
		// reach 0.2.
		Assert.Equal(0.15, Of("Agu_Water").position.y, 3);
		Run("exit Pin_Bal_Col2", "enter Pin_Bal_Col6", "wait 10");
		Assert.Equal(0.2, Of("Agu_Water").position.y, 3);
	}

	[Fact]
	public void AnEscapeFinishesTheCurrentCharacterAndItsHazard () {
		Level();
		// Tab makes Kojima current, so the escape finishes slot 1. Its spike is destroyed and
		// compares equal to null.
		Run("key Tab", "enter Win_Script");
		Assert.False(master.playersActive[1]);
		Assert.True(master.Pin_Pincho == null);
		Assert.Equal(1, master.Win_count);
	}

	[Fact]
	public void TheFourthFinishedCharacterLoadsTheCredits () {
		Level();
		// Three deaths by killers, then Moly's suicide, make the fourth finished character.
		Run("enter Pin_Death Pin_Pincho", "enter Agu_Death Agu_Water", "enter TNT_Death TNT_Explosive");
		Run("enter Ele_Suicide_Script", "key E");
		Assert.EndsWith("level pla_Credits\n", output.ToString());
	}

	[Theory]
	[InlineData("PlayPalanca", "palancaClip")]
	[InlineData("PlayButton", "buttonClip")]
	[InlineData("PlayDialSymbol", "dialSymbolClip")]
	[InlineData("PlayDialNumber", "dialNumberClip")]
	[InlineData("PlayWater", "waterClip")]
	[InlineData("PlayWaterTears", "waterTearsClip")]
	[InlineData("PlayElectricity", "electricityClip")]
	[InlineData("PlayExplosion", "explosionClip")]
	[InlineData("PlayTiles", "tileClip")]
	[InlineData("PlayChain", "chainClip")]
	public void EachSoundPlaysItsClip (string method, string clip) {
		Level();
		// Each method is called by reflection on the scene's SoundManager and must end the output
		// with its own clip's name.
		typeof(SoundManager).GetMethod(method).Invoke(SoundManager.instance, null);
		Assert.EndsWith("sound " + clip + "\n", output.ToString());
	}
}
