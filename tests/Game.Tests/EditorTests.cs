using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class EditorTests
{
	// the level list, through the main menu's editor button
	static ServerMapsRequest OpenServerMaps(GameRun run)
	{
		// A run that has loaded nothing is first booted to the main menu. A run already on
		// ServerMaps is reused as it stands.
		if (run.Loaded.Count == 0) run.Returning();
		if (run.Scene != "ServerMaps")
		{
			// Loaded is emptied so that it holds only the scenes loaded from the editor click on.
			run.Loaded.Clear();
			run.Play("send btn_editor SimulateClick");
			run.RunUntilLoaded("ServerMaps", 1);
		}
		run.Play("wait 0.1");
		return Object.FindObjectOfType<ServerMapsRequest>();
	}

	// a new level on the first map, opened in the editor over the map
	static ModeEditorLocal CreateLevel(GameRun run, string name, bool tutorial = false, bool helicopter = false)
	{
		OpenServerMaps(run);
		// The name is typed and map 1 is chosen. Sending update_show_tutorial turns the tutorial
		// off; with tutorial true it is left out, and the tutorial test then finds its steps
		// shown.
		run.Play("send btn_create_level SimulateClick", "type textinput " + name, "send btn_map1 SimulateClick");
		if (!tutorial) run.Play("send ui_create_level(Clone) update_show_tutorial");
		// With helicopter true, btn_helicopter_no is pressed; the helicopter test then expects
		// path 1 with its 30s time.
		if (helicopter) run.Play("send btn_helicopter_no SimulateClick");
		run.Play("send bnt_create_sprite SimulateClick");
		// The editor loads as editorLocal over the map's own room scene, which is room2 for map 2
		// in the second-map test.
		run.RunUntilLoaded("editorLocal", 2);
		run.Play("wait 1");
		return Object.FindObjectOfType<ModeEditorLocal>();
	}

	// a tap on the spawn box of that index (or on a character's start box over it), through the editor's camera
	static void TapSpawn(GameRun run, int index, float above = 0f)
	{
		// The spawn boxes are the children of the spawns object. A box's world position, raised by
		// above to hit a character's start box drawn over it, is turned into screen coordinates.
		// The Invariant format keeps a decimal point in the tap command in any culture.
		Vector3 at = Camera.main.WorldToScreenPoint(GameObject.Find("spawns").transform.GetChild(index).position + new Vector3(0f, above, 0f));
		run.Play(System.FormattableString.Invariant($"tap {at.x} {at.y}"), "wait 0.1");
	}

	// a click on the level's row of the list
	static void Select(ServerMapsRequest c, string path)
	{
		Row(c, path).GetComponent<tk2dUIItem>().SimulateClick();
	}

	// a tested level uploaded from its share popup: its code
	static string Upload(GameRun run, string path)
	{
		// The level is marked tested first, because an untested level takes no upload (first
		// test). The resulting code is read back from PlayerPrefs under the level's path.
		PlayerPrefs.SetInt(path + "_tested", 1);
		Select(OpenServerMaps(run), path);
		// The three-second wait gives the upload to the server time to finish before the code is
		// read.
		run.Play("send btn_share_level SimulateClick", "send btn_upload_level SimulateClick", "wait 3");
		return PlayerPrefs.GetString(path);
	}

	static ui_download_level OpenDownload(GameRun run)
	{
		OpenServerMaps(run);
		run.Play("send btn_download_level SimulateClick", "wait 0.5");
		return Object.FindObjectOfType<ui_download_level>();
	}

	// a code typed into the download popup (its text field sends the change), then the download button
	static void Download(GameRun run, string code)
	{
		// The typed code goes through textinput, whose change message reaches the popup. Callers
		// then wait, or run until room, to see the outcome.
		run.Play("type textinput " + code, "send btn_download SimulateClick");
	}

	static localmission_info Row(ServerMapsRequest c, string path)
	{
		// A row is found by its map info's path; First throws when no row has that path.
		return c.missions_obj.First(r => r.mymapainfo.path == path);
	}

	[Fact]
	public void ALevelIsNamedPlacedSavedWonSharedAndDownloadedByItsCode()
	{
		using (var first = new GameRun().WithServer())
		{
			// a new level: its name typed, the open map chosen (the locked one takes no click), the medium mode
			OpenServerMaps(first);
			first.Play("send btn_create_level SimulateClick");
			var ui = Object.FindObjectOfType<ui_create_level>();
			// Map 2 is locked for this new player: its collider is off and its padlock shown.
			// SimulateClick skips a button with a disabled collider, so the btn_map2 click below
			// leaves mission_map at 1.
			Assert.False(ui.colliders_button_maps[1].enabled);
			Assert.True(ui.candados[1].activeSelf);
			first.Play("type textinput My level", "send btn_map1 SimulateClick", "send btn_map2 SimulateClick", "send ui_create_level(Clone) mode_up",
				"send ui_create_level(Clone) update_show_tutorial", "send bnt_create_sprite SimulateClick");
			first.RunUntilLoaded("editorLocal", 2);
			first.Play("wait 1");
			Assert.Equal("My level", LoadMission.mission_description);
			Assert.Equal(1, LoadMission.mission_map);
			// After one mode_up, the medium mode, the recommended power is 100, and creating the
			// level counts one in mapcreados.
			Assert.Equal(100f, LoadMission.mission_recomended_power);
			Assert.Equal(1, PlayerPrefs.GetInt("mapcreados"));

			// a zombie walking from spawn 1 to 5, set on its panel, and a human at 2; the player's start and the weather
			ModeEditorLocal editor = Object.FindObjectOfType<ModeEditorLocal>();
			Assert.Equal(ModeEditorLocal.type_status.nuevamision, editor.status);
			// the character's save button lies in its panel, which no spawn tapped has shown yet
			first.Play("send btn_addzombie SimulateClick", "send btn_savecharacter SimulateClick");
			// Saving before any spawn is tapped adds no character.
			Assert.Empty(editor.uniqueIDs);
			// a drag pans the editor's camera, and the taps go through it
			Camera cam = Camera.main;
			Vector3 before = cam.transform.position;
			// The drag moves CameraEditor. TapSpawn reads Camera.main after the pan, so its taps
			// still land on the boxes.
			first.Play("drag 300 0 900 600");
			Assert.Equal("CameraEditor", cam.name);
			Assert.NotEqual(before, cam.transform.position);
			TapSpawn(first, 1);
			TapSpawn(first, 5);
			Assert.Equal(new[] { 1, 5 }, editor.points_selected);
			Assert.Equal(ModeEditorLocal.type_status.otrospuntos, editor.status);
			// The intermediate point's label reads 1B once its inline colour code is removed.
			Assert.Equal("1B ", Object.FindObjectOfType<puntointermedio>().mytext.text.Replace("^c9009", ""));
			first.Play("send MODE_EDITOR change_zombie_status_up", "send MODE_EDITOR change_rotation_up", "send MODE_EDITOR change_initial_speed_up",
				"send MODE_EDITOR change_waittime1_up", "send btn_savecharacter SimulateClick");
			// After the character is saved, the spawn container is hidden.
			Assert.False(editor.spawn_container.gameObject.activeSelf);
			first.Play("send btn_addhuman SimulateClick");
			TapSpawn(first, 2);
			first.Play("send btn_savecharacter SimulateClick");
			// The zombie and the human get ids 1 and 2, in the order they were saved.
			Assert.Equal(new[] { 1, 2 }, editor.uniqueIDs);
			first.Play("send MODE_EDITOR change_Offset_up", "send MODE_EDITOR change_weather");
			first.Loaded.Clear();
			first.Play("send btn_savemission SimulateClick");
			ServerMapsRequest c = OpenServerMaps(first);
			ServerMaps.mapainfo level = Row(c, "001stand").mymapainfo;
			Assert.Equal("My level", level.description);
			Assert.Equal(1, level.zombies);
			Assert.Equal(1, level.humans);
			ServerMaps.carga_local_mision_inLoadMission("001stand", 1);
			Assert.Equal(new[] { 1, 2 }, LoadMission.person_initial_position);
			// The file is read back into LoadMission, with one entry per character in id order.
			// The zombie walks from 1 to 5, and the human stands at 2 with objective 0. The values
			// changed on the zombie's panel show only in its first entries. Offset up gives 1 and
			// change_weather gives night.
			Assert.Equal(new[] { 5, 0 }, LoadMission.person_objetive_position);
			Assert.Equal(new[] { 3, 0 }, LoadMission.person_type_human);
			Assert.Equal(new[] { 79f, 180f }, LoadMission.person_initial_rotation);
			Assert.Equal(new[] { 0.6f, 0f }, LoadMission.initial_speed);
			Assert.Equal(new[] { 3f, 0f }, LoadMission.start_to_up);
			Assert.Equal(new[] { 0.5f, 0f }, LoadMission.waittimes0);
			Assert.Equal(1f, LoadMission.initialposXoffset);
			Assert.Equal("night", LoadMission.weather);

			// an untested level can't be uploaded: its test play, won by aiming at the zombie
			Select(c, "001stand");
			first.Play("send btn_share_level SimulateClick", "send btn_upload_level SimulateClick", "wait 1");
			// Without a _tested flag the upload does nothing, so no code is stored under the
			// level's path.
			Assert.False(PlayerPrefs.HasKey("001stand"));
			first.Loaded.Clear();
			first.Play("send btn_check_level SimulateClick");
			first.RunUntilLoaded("room", 2);
			first.Play("wait 1", "send button_start SimulateClick", "wait 1");
			PersonControl2 zombie = Object.FindObjectOfType<createmutantes>().zombiesPersonControl[0];
			// At most six shots are fired, each aimed at the zombie's neck, and they stop as soon
			// as the level is completed.
			for (int shot = 0; shot < 6 && !DeadHunter.iscompleted; shot++)
			{
				first.Aim(zombie.cuello.position);
				first.Play("send btn_fire SimulateClick", "wait 1.5");
			}
			first.Play("wait 5");
			var results = Object.FindObjectOfType<ui_resultado>();
			Assert.True(results.ui_resultado_localmission.activeSelf);
			Assert.Equal("My level", results.ui_levelname_txt.text);
			// Winning the test play sets 001stand_tested, which the upload below needs.
			Assert.Equal(1, PlayerPrefs.GetInt("001stand_tested"));
			first.Loaded.Clear();
			first.Play("send btn_siguiente SimulateClick");
			first.RunUntilLoaded("ServerMaps", 1);
			first.Play("wait 0.1");

			// shared: uploaded, its code shown and mailed
			Select(Object.FindObjectOfType<ServerMapsRequest>(), "001stand");
			first.Play("send btn_share_level SimulateClick", "send btn_upload_level SimulateClick", "wait 3");
			var share = Object.FindObjectOfType<ui_share_level>();
			string code = PlayerPrefs.GetString("001stand");
			// The code is four lower-case letters or digits 1 to 9. The popup shows it, and the
			// server's copy in www/levels, named by the code, has the same text as the local file.
			// This matches the upload handler storing a form's file in a levels folder under its
			// own name.
			Assert.Matches("^[a-z1-9]{4}$", code);
			Assert.Equal(code, share.code_uploaded_level_text.text);
			Assert.Equal(File.ReadAllText(Path.Combine(first.DataPath, "myLocalScenes", "001stand.txt")),
				File.ReadAllText(Path.Combine(first.DataPath, "www", "levels", code + ".txt")));
			first.Play("send ui_share_level(Clone) share_via_mail");
			Assert.Contains("showEmailComposer", first.Output.ToString());
			first.Play("send ui_share_level(Clone) cancel", "send btn_share_level SimulateClick");
			// Once the level is uploaded, reopening the share popup leaves the upload button
			// hidden.
			Assert.False(Object.FindObjectOfType<ui_share_level>().btn_upload_level.activeSelf);

			// another player downloads it by its code (a wrong code first) and plays it
			using (var run = new GameRun())
			{
				ui_download_level download = OpenDownload(run);
				// A code with no level behind it gets the EL CODIGO NO EXISTE message. The
				// download button comes back after two seconds, so a second code can be tried.
				Download(run, "zz0z");
				run.Play("wait 0.5");
				Assert.Equal("EL CODIGO NO EXISTE", download.ui_downloading_text.text);
				run.Play("wait 2");
				Assert.True(download.btn_download.activeSelf);
				Download(run, code);
				run.RunUntilLoaded("room", 3);
				Assert.True(File.Exists(Path.Combine(run.DataPath, "myLocalScenes", code + ".txt")));
				Assert.True(DeadHunter.MODE_TEST_LOCALMISSION);
				Assert.Equal("My level", LoadMission.mission_description);
				// Playing the downloaded level costs a heart, leaving 9 of the 10 a new player
				// has.
				Assert.Equal(9, EncryptedPlayerPrefs.GetInt("actual_hearts"));
			}
		}
	}

	[Fact]
	public void ALevelOnTheSecondMapIsMadeAndPlayedInThatMapsRoom()
	{
		using (var run = new GameRun().Returning())
		{
			// region_unlocked_2 opens map 2, which a new player has locked (first test).
			SaveLoadData.saveInt("region_unlocked_2", 1, false);
			OpenServerMaps(run);
			run.Play("send btn_create_level SimulateClick", "type textinput North", "send btn_map2 SimulateClick",
				"send ui_create_level(Clone) update_show_tutorial", "send bnt_create_sprite SimulateClick");
			run.RunUntilLoaded("editorLocal", 2);
			// Map 2's editor runs over room2, and its test play below loads room2 as well.
			Assert.Equal("room2", run.Scene);
			run.Play("wait 1", "send btn_addzombie SimulateClick");
			TapSpawn(run, 1);
			TapSpawn(run, 5);
			run.Play("send btn_savecharacter SimulateClick", "send btn_addhuman SimulateClick");
			TapSpawn(run, 2);
			run.Play("send btn_savecharacter SimulateClick", "send btn_savemission SimulateClick");
			Select(OpenServerMaps(run), "001stand");
			run.Loaded.Clear();
			run.Play("send btn_share_level SimulateClick", "send btn_check_level SimulateClick");
			run.RunUntilLoaded("room2", 2);
			run.Play("wait 1", "send button_start SimulateClick", "wait 1");
			// After start, status_game is 2, the one zombie is created and no exception is logged.
			Assert.Equal(2, DeadHunter.status_game);
			Assert.Single(Object.FindObjectOfType<createmutantes>().zombiesPersonControl);
			Assert.DoesNotContain("Exception", run.Output.ToString());
		}
	}

	[Fact]
	public void ServerMapsListsTheExamplesSelectsOneFiltersByTagAndDeletes()
	{
		using (var run = new GameRun().Returning())
		{
			// a level of another player, as a download leaves it: its own name differs from the file's
			string scenes = Path.Combine(run.DataPath, "myLocalScenes");
			// The local folder is set up and its files read before the copy, so that the ztemplate
			// examples exist. ab12 copies example 2 under a file name unlike its own description.
			ServerMaps.checkLocalPath();
			ServerMaps.getFilesfromLocalFolder();
			File.Copy(Path.Combine(scenes, "ztemplate2.txt"), Path.Combine(scenes, "ab12.txt"));
			ServerMapsRequest c = OpenServerMaps(run);
			// The paths are ordered before the comparison, so the list's own order does not
			// matter.
			Assert.Equal(new[] { "ab12", "ztemplate1", "ztemplate2", "ztemplate3" }, c.missions_obj.Select(r => r.mymapainfo.path).OrderBy(p => p));
			Assert.False(c.ui_selected.activeSelf);

			Select(c, "ztemplate2");
			Assert.True(c.ui_selected.activeSelf);
			Assert.Equal("Example 2", c.selected_description_text.text);
			Assert.Equal("EASY", c.selected_difficult_text.text);
			Assert.Equal("5", c.selected_zombies_text.text);
			Assert.True(c.selected_helicopter.activeSelf);
			Assert.True(c.btn_edit.activeSelf);
			Assert.True(Row(c, "ztemplate2").bgbt.activeSelf);
			// An example row is tagged EXAMPLE; ab12 is tagged DOWNLOADED further down.
			Assert.Equal("EXAMPLE", Row(c, "ztemplate2").tagText.text);

			Row(c, "ab12").SendMessage("pressTag");
			// pressTag filters the list to that row's tag, here 2, leaving only ab12. Selecting a
			// downloaded level hides the edit button. A second pressTag removes the filter, so all
			// four rows come back.
			Assert.Equal(2, c.tagFiltered);
			Assert.Equal("DOWNLOADED", c.missions_obj.Single().tagText.text);
			c.missions_obj.Single().GetComponent<tk2dUIItem>().SimulateClick();
			Assert.False(c.btn_edit.activeSelf);
			c.missions_obj.Single().SendMessage("pressTag");
			Assert.Equal(4, c.missions_obj.Count);

			localmission_info row = Row(c, "ztemplate3");
			row.SendMessage("delete_this_mission");
			// Deleting takes two calls: the first shows the confirmation and keeps the file, and
			// the second removes both the file and the row. The selection then falls on ab12.
			Assert.True(row.ui_sure_delete.activeSelf);
			Assert.True(File.Exists(Path.Combine(scenes, "ztemplate3.txt")));
			row.SendMessage("delete_this_mission");
			Assert.False(File.Exists(Path.Combine(scenes, "ztemplate3.txt")));
			Assert.Equal(3, c.missions_obj.Count);
			Assert.Equal("ab12", c.local_mapainfo_selected.path);

			// back to the menu and in again: the examples are seeded once, a deleted one stays deleted
			run.Loaded.Clear();
			run.Play("send btn_back SimulateClick");
			run.RunUntilLoaded("main", 1);
			// Going back to main and in again lists 3 levels: the examples are not seeded again,
			// so the deleted one stays gone.
			Assert.Equal(3, OpenServerMaps(run).local_mapainfos.Count);
		}
	}

	[Fact]
	public void TheLevelListOffersTheEditorPacksAndABuyClickLeavesThemUnbought()
	{
		using (var run = new GameRun())
		{
			OpenServerMaps(run);
			var pack = Object.FindObjectOfType<DHStoreKit_pack4>();
			var plus = Object.FindObjectOfType<DHStoreKit_PowerUps>();
			Assert.False(DeadHunter.is_ui_window_opened);
			// The store buttons are reached by their object paths. Each buy click logs a pay
			// request but leaves its popup open and editorplus unset, so GetString returns the
			// default A, and the scene stays ServerMaps.
			run.Play("send DHStoreKit_pack4/banner SimulateClick", "send DHStoreKit_pack4/master/btn_buy SimulateClick", "wait 1");
			Assert.True(pack.master.activeSelf);
			Assert.Contains("+++ pay id", run.Output.ToString());
			run.Play("send DHStoreKit_pack4/master/btn_close SimulateClick",
				"send DHStoreKit_PowerUps/banner SimulateClick", "send DHStoreKit_PowerUps/master/btn_buy SimulateClick", "wait 1");
			Assert.True(plus.master.activeSelf);
			Assert.Equal("A", PlayerPrefs.GetString("editorplus", "A"));
			Assert.Equal("ServerMaps", run.Scene);
		}
	}

	[Fact]
	public void DownloadARandomLevelOfTheTopList()
	{
		using (var first = new GameRun().WithServer())
		{
			// Two examples are uploaded, only to get their codes.
			string[] codes = { Upload(first, "ztemplate3"), Upload(first, "ztemplate2") };
			// the studio's list of the best levels, sent with the popup's own upload
			File.WriteAllText(Path.Combine(first.DataPath, "topbest_upload.txt"), codes[0] + ";\n" + codes[1] + ";\n");
			// The top list file holds each code followed by a semicolon, one per line.
			// UploadLevelTop sends it to the server, and the wait gives that a second.
			ui_download_level admin = OpenDownload(first);
			admin.StartCoroutine(admin.UploadLevelTop());
			first.Play("wait 1");
			using (var run = new GameRun())
			{
				ui_download_level download = OpenDownload(run);
				run.Play("send ui_download_level(Clone) getRandomCode");
				string code = download.textinput.Text;
				// getRandomCode fills the text field with one of the listed codes. Either may be
				// picked, so only membership is checked.
				Assert.Contains(code, codes);
				run.Play("send btn_download SimulateClick");
				run.RunUntilLoaded("room", 3);
				Assert.True(File.Exists(Path.Combine(run.DataPath, "myLocalScenes", code + ".txt")));
			}
		}
	}

	[Fact]
	public void ALevelIsSavedOnlyWithAZombieAndAHumanALockedSuperZombieIsNotSavedAndACharacterIsSelectedAndDeleted()
	{
		using (var run = new GameRun())
		{
			ModeEditorLocal editor = CreateLevel(run, "Check");
			run.Play("send btn_addhuman SimulateClick");
			TapSpawn(run, 2);
			run.Play("send btn_savecharacter SimulateClick", "send btn_savemission SimulateClick", "wait 0.5");
			// With only a human, saving does nothing: the scene stays room and no 001stand file is
			// written.
			Assert.Equal("room", run.Scene);
			Assert.False(File.Exists(Path.Combine(run.DataPath, "myLocalScenes", "001stand.txt")));

			// the first super zombie's body is locked for a new player: its save button takes no click
			run.Play("send btn_addzombie SimulateClick");
			TapSpawn(run, 1);
			// change_body_up is sent until the super zombie padlock shows, at most eight times.
			// Saving then takes no click. One step down leaves the locked body, and the zombie
			// saves as the second character.
			for (int i = 0; i < 8 && !editor.ui_candado_superzombie.activeSelf; i++) run.Play("send MODE_EDITOR change_body_up");
			Assert.True(editor.ui_candado_superzombie.activeSelf);
			run.Play("send btn_savecharacter SimulateClick");
			Assert.Single(editor.uniqueIDs);
			run.Play("send MODE_EDITOR change_body_down", "send btn_savecharacter SimulateClick");
			Assert.False(editor.ui_candado_superzombie.activeSelf);
			Assert.Equal(2, editor.uniqueIDs.Count);

			// A tap half a unit above box 2 hits the human's start box, selecting that character
			// with status zombie_seleccionado and iszombie false.
			TapSpawn(run, 2, 0.5f);
			Assert.Equal(ModeEditorLocal.type_status.zombie_seleccionado, editor.status);
			Assert.Equal(new[] { 2 }, editor.points_selected);
			Assert.False(editor.iszombie);
			editor.ui_characters_created[0].SendMessage("delete_this_character");
			// Deleting the first entry of the created list leaves only id 2 and a single entry.
			Assert.Equal(new[] { 2 }, editor.uniqueIDs);
			Assert.Single(editor.ui_characters_created);
		}
	}

	[Fact]
	public void ARouteThroughTheFirstBoxIsSelectedWithoutItAndSelectingItAgainKeepsTheCharacter()
	{
		using (var run = new GameRun())
		{
			ModeEditorLocal editor = CreateLevel(run, "Route");
			run.Play("send btn_addzombie SimulateClick");
			// The route taps boxes 1, 0, 3 and 4, and box 0 is stored as no point.
			foreach (int box in new[] { 1, 0, 3, 4 }) TapSpawn(run, box);
			run.Play("send btn_savecharacter SimulateClick");
			// box 0 is saved as no point
			for (int i = 0; i < 2; i++) editor.ui_characters_created[0].SendMessage("select_this_character");
			run.Play("wait 0.1");
			// Selecting the character twice brings back 1, 3 and 4 and leaves the character saved.
			Assert.Equal(new[] { 1, 3, 4 }, editor.points_selected);
			Assert.True(editor.character_saved[0]);
		}
	}

	[Fact]
	public void TheEditorTutorialLeadsThroughAHumanAndAZombieRoute()
	{
		using (var run = new GameRun())
		{
			ModeEditorLocal editor = CreateLevel(run, "Tutorial", true);
			var tutorial = Object.FindObjectOfType<TutorialEditor>();
			// With the tutorial on, hidetutEditor is set, and the zombie and save-mission buttons
			// stay hidden until the steps reach them.
			Assert.Equal(1, PlayerPrefs.GetInt("hidetutEditor"));
			Assert.False(editor.btn_addzombie.activeSelf);
			Assert.False(editor.btn_savemission.activeSelf);
			run.Play("send step0a SimulateClick");
			Assert.True(tutorial.steps_tutorial[0].activeSelf);
			run.Play("send btn_addhuman SimulateClick");
			Assert.True(tutorial.steps_tutorial[1].activeSelf);
			TapSpawn(run, 105);
			// A tap on box 105 selects nothing; the tap on 106 moves the tutorial to step 2.
			Assert.Empty(editor.points_selected);
			TapSpawn(run, 106);
			run.Play("wait 0.2");
			Assert.True(tutorial.steps_tutorial[2].activeSelf);
			run.Play("send btn_savecharacter SimulateClick", "send btn_addzombie SimulateClick");
			Assert.True(tutorial.steps_tutorial[4].activeSelf);
			run.Play("wait 0.6");
			TapSpawn(run, 219);
			run.Play("wait 0.2");
			TapSpawn(run, 26);
			run.Play("wait 0.2");
			TapSpawn(run, 106);
			run.Play("wait 0.2");
			// The zombie route 219, 26, 106 is accepted in that order, with short waits between
			// the taps, and reaches step 7.
			Assert.Equal(new[] { 219, 26, 106 }, editor.points_selected);
			Assert.True(tutorial.steps_tutorial[7].activeSelf);
			run.Play("send btn_savecharacter SimulateClick", "send step8 SimulateClick", "send step9 SimulateClick");
			Assert.True(editor.btn_savemission.activeSelf);
			Assert.True(editor.ui_infopanel.activeSelf);
			Assert.Equal(2, editor.uniqueIDs.Count);
		}
	}

	[Fact]
	public void TheStudioEditorOpensAMissionFileAddsAZombieSavesItAsANewMissionAndTestPlaysIt()
	{
		using (var run = new GameRun().Start())
		{
			// The mission files are copied first. With MODE_LEVEL_EDITOR set, loading room opens
			// the studio editor for map 1, mission type 1, which lists that map's three files.
			SaveMissions.copyResourcesToDocuments();
			LoadMission.mission_map = 1;
			LoadMission.mission_type = 1;
			DeadHunter.MODE_LEVEL_EDITOR = true;
			Application.LoadLevel("room");
			run.RunUntilLoaded("editor", 2);
			run.Play("wait 0.2");
			var editor = Object.FindObjectOfType<ModeEditor>();
			Assert.Equal(new[] { "mission_1_1_1.txt", "mission_1_1_2.txt", "mission_1_1_3.txt" },
				editor.content_filenames_obj.Select(b => b.GetComponent<EditorFilename>().mytext.text));
			editor.content_filenames_obj[1].GetComponent<tk2dUIItem>().SimulateClick();
			Assert.Equal("mission_1_1_2.txt", editor.filename_selected);
			run.Play("send MODE_EDITOR open_mission_selected");
			int people = LoadMission.person_initial_position.Count;
			// Opening a file gives one editor character per person in it.
			Assert.Equal(people, editor.uniqueIDs.Count);

			run.Play("send MODE_EDITOR new_zombie_line");
			TapSpawn(run, 1);
			TapSpawn(run, 5);
			// After two change_number_mission_up steps, create_mission_file writes
			// mission_1_1_4.txt, with the added zombie last and walking from 1 to 5.
			run.Play("send MODE_EDITOR save_character_line", "send MODE_EDITOR change_number_mission_up", "send MODE_EDITOR change_number_mission_up",
				"send MODE_EDITOR create_mission_file");
			Assert.True(editor.ui_panel_filemenu.activeSelf);
			Assert.Equal(4, editor.content_filenames_obj.Count);
			LoadMission.carga_mision("mission_1_1_4.txt", 1, 1, 0);
			Assert.Equal(people + 1, LoadMission.person_initial_position.Count);
			Assert.Equal(1, LoadMission.person_initial_position[people]);
			Assert.Equal(5, LoadMission.person_objetive_position[people]);

			editor.content_filenames_obj[3].GetComponent<tk2dUIItem>().SimulateClick();
			run.Play("send MODE_EDITOR test_mission_file");
			Assert.True(DeadHunter.MODE_LEVEL_TEST);
			Assert.False(DeadHunter.MODE_LEVEL_EDITOR);
			Application.LoadLevel("ServerMaps");
		}
	}

	[Fact]
	public void ADownloadedLevelWithALockedSuperZombieIsNotPlayedAndNamesIt()
	{
		using (var first = new GameRun().WithServer())
		{
			string code = Upload(first, "ztemplate1");
			using (var run = new GameRun())
			{
				ui_download_level download = OpenDownload(run);
				Download(run, code);
				run.Play("wait 1");
				// ztemplate1 holds the super zombie of id 21, which a new player has locked. The
				// message names it through the parallel id and name lists, ends with a space, and
				// spends no heart.
				string name = ServerMaps.list_zombies_names[ServerMaps.list_zombies_id.IndexOf(21)];
				Assert.Equal("CONTAINS A SUPERZOMBIE LOCKED:" + name + " ", download.ui_downloading_text.text);
				Assert.Equal(10, EncryptedPlayerPrefs.GetInt("actual_hearts", 10));
				run.Loaded.Clear();
				run.Play("send ui_download_level(Clone) cancel");
				run.RunUntilLoaded("ServerMaps", 1);
				// Cancel returns to ServerMaps without room ever having loaded.
				Assert.DoesNotContain("room", run.Loaded);
			}
		}
	}

	[Fact]
	public void EditAnExampleLevelDeleteAZombieAndSaveItUntested()
	{
		using (var run = new GameRun())
		{
			ServerMapsRequest c = OpenServerMaps(run);
			// Saving an edited level clears its tested flag, so it needs a new test play before
			// upload.
			PlayerPrefs.SetInt("ztemplate3_tested", 1);
			Select(c, "ztemplate3");
			run.Play("send btn_edit SimulateClick");
			run.RunUntilLoaded("editorLocal", 2);
			run.Play("wait 1");
			var editor = Object.FindObjectOfType<ModeEditorLocal>();
			Assert.Equal(new[] { 1, 2, 3, 4 }, editor.uniqueIDs);
			Assert.Equal(ModeEditorLocal.type_status.inicio, editor.status);
			Assert.Equal("Example 1", editor.textinput.Text);
			editor.ui_characters_created[2].SendMessage("delete_this_character");
			run.Loaded.Clear();
			run.Play("send btn_savemission SimulateClick");
			run.RunUntilLoaded("ServerMaps", 1);
			Assert.False(PlayerPrefs.HasKey("ztemplate3_tested"));
			ServerMaps.carga_local_mision_inLoadMission("ztemplate3", 1);
			// With the third character deleted, the starts left are 178, 95 and 41.
			Assert.Equal(new[] { 178, 95, 41 }, LoadMission.person_initial_position);
		}
	}

	[Fact]
	public void ALevelStartingInTheHelicopterShowsItsPathAndSavesTheChosenPathAndTime()
	{
		using (var run = new GameRun())
		{
			Select(OpenServerMaps(run), "ztemplate2");
			run.Play("send btn_edit SimulateClick");
			run.RunUntilLoaded("editorLocal", 2);
			run.Play("wait 1");
			var editor = Object.FindObjectOfType<ModeEditorLocal>();
			Assert.Equal(7, editor.uniqueIDs.Count);
			// ztemplate2 starts in the helicopter: the player's box is hidden, and the helicopter
			// panel shows the path drawn with 50 points and the time 30s.
			Assert.False(editor.boxPlayerEditor.gameObject.activeSelf);
			Assert.True(editor.ui_player_helicopter_subpanel.activeSelf);
			Assert.Equal(50, editor.lineRendererHelicoptero.vertexCount);
			Assert.Equal("30s", editor.helicopterTime_text.text);
			run.Loaded.Clear();
			// After one helicopter minus and one time add, the saved file holds path 2 and 40.
			run.Play("send MODE_EDITOR change_helicopter_minus", "send MODE_EDITOR change_helicopter_time_add", "send btn_savemission SimulateClick");
			run.RunUntilLoaded("ServerMaps", 1);
			ServerMaps.carga_local_mision_inLoadMission("ztemplate2", 1);
			Assert.Equal(2, LoadMission.helicopter);
			Assert.Equal(40, LoadMission.helicopterTime);

			// a new level with the helicopter takes its first path's own time
			editor = CreateLevel(run, "Flight", false, true);
			// A new helicopter level starts on path 1 with that path's 30s.
			Assert.Equal(1, LoadMission.helicopter);
			Assert.Equal("30s", editor.helicopterTime_text.text);
		}
	}

	[Fact]
	public void AGameOpenedFromALevelLinkDownloadsThatLevel()
	{
		using (var first = new GameRun().WithServer())
		{
			string code = Upload(first, "ztemplate3");
			using (var run = new GameRun().Returning())
			{
				// the link's level, then the levels list as the intro loads it for a link
				DeadHunter.downloadFromURL = true;
				// downloadFromURL and URLLevel stand for an opened level link. With them set,
				// loading ServerMaps downloads that code and goes straight to room.
				DeadHunter.URLLevel = code;
				Application.LoadLevel("ServerMaps");
				// The local copy must match the server's stored file, and the mission loaded is
				// Example 1.
				run.RunUntilLoaded("room", 3);
				Assert.Equal(File.ReadAllText(Path.Combine(first.DataPath, "www", "levels", code + ".txt")),
					File.ReadAllText(Path.Combine(run.DataPath, "myLocalScenes", code + ".txt")));
				Assert.Equal("Example 1", LoadMission.mission_description);
			}
		}
	}
}
