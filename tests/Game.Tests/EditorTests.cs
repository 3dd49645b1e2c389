using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class EditorTests
{
	// the level list, as the main menu opens it (the boot has loaded the weapons)
	static ServerMapsRequest OpenServerMaps(GameRun run)
	{
		if (!WeaponsManager.weapons_loaded) WeaponsManager.Load_armas();
		Application.LoadLevel("ServerMaps");
		run.RunUntilLoaded("ServerMaps", 1);
		run.Play("wait 0.1");
		return Object.FindObjectOfType<ServerMapsRequest>();
	}

	// a new level on the first map, opened in the editor over the map
	static ModeEditorLocal CreateLevel(GameRun run, string name, bool tutorial = false, bool helicopter = false)
	{
		OpenServerMaps(run);
		run.Play("send ServerMapsRequest create_level");
		var ui = Object.FindObjectOfType<ui_create_level>();
		ui.textinput.Text = name;
		ui.SendMessage("update_levelname");
		ui.map_toggle.SelectedIndex = 0;
		ui.SendMessage("update_map");
		if (!tutorial) ui.SendMessage("update_show_tutorial");
		if (helicopter) ui.SendMessage("change_helicopter");
		ui.SendMessage("create_level");
		run.RunUntilLoaded("editorLocal", 2);
		run.Play("wait 1");
		return Object.FindObjectOfType<ModeEditorLocal>();
	}

	// a tap on the spawn box of that index (or on a character's start box over it), through the editor's camera
	static void TapSpawn(GameRun run, int index, float above = 0f)
	{
		Vector3 at = Camera.main.WorldToScreenPoint(GameObject.Find("spawns").transform.GetChild(index).position + new Vector3(0f, above, 0f));
		run.Play(System.FormattableString.Invariant($"tap {at.x} {at.y}"), "wait 0.1");
	}

	// a tested level uploaded from its share popup: its code
	static string Upload(GameRun run, string path)
	{
		PlayerPrefs.SetInt(path + "_tested", 1);
		Row(OpenServerMaps(run), path).SendMessage("select_this_mission");
		run.Play("send ServerMapsRequest share_level");
		Object.FindObjectOfType<ui_share_level>().SendMessage("action_upload_level");
		run.Play("wait 3");
		return PlayerPrefs.GetString(path);
	}

	static ui_download_level OpenDownload(GameRun run)
	{
		OpenServerMaps(run);
		run.Play("send ServerMapsRequest download_level", "wait 0.5");
		return Object.FindObjectOfType<ui_download_level>();
	}

	static localmission_info Row(ServerMapsRequest c, string path)
	{
		return c.missions_obj.First(r => r.mymapainfo.path == path);
	}

	[Fact]
	public void ServerMapsListsTheExamplesSelectsOneFiltersByTagAndDeletes()
	{
		using (var run = new GameRun().Start())
		{
			// a level of another player, as a download leaves it: its own name differs from the file's
			string scenes = Path.Combine(run.DataPath, "myLocalScenes");
			ServerMaps.checkLocalPath();
			ServerMaps.getFilesfromLocalFolder();
			File.Copy(Path.Combine(scenes, "ztemplate2.txt"), Path.Combine(scenes, "ab12.txt"));
			ServerMapsRequest c = OpenServerMaps(run);
			Assert.Equal(new[] { "ab12", "ztemplate1", "ztemplate2", "ztemplate3" }, c.missions_obj.Select(r => r.mymapainfo.path).OrderBy(p => p));
			Assert.False(c.ui_selected.activeSelf);

			Row(c, "ztemplate2").SendMessage("select_this_mission");
			Assert.True(c.ui_selected.activeSelf);
			Assert.Equal("Example 2", c.selected_description_text.text);
			Assert.Equal("EASY", c.selected_difficult_text.text);
			Assert.Equal("5", c.selected_zombies_text.text);
			Assert.True(c.selected_helicopter.activeSelf);
			Assert.True(c.btn_edit.activeSelf);
			Assert.True(Row(c, "ztemplate2").bgbt.activeSelf);
			Assert.Equal("EXAMPLE", Row(c, "ztemplate2").tagText.text);

			Row(c, "ab12").SendMessage("pressTag");
			Assert.Equal(2, c.tagFiltered);
			Assert.Equal("DOWNLOADED", c.missions_obj.Single().tagText.text);
			c.missions_obj.Single().SendMessage("select_this_mission");
			Assert.False(c.btn_edit.activeSelf);
			c.missions_obj.Single().SendMessage("pressTag");
			Assert.Equal(4, c.missions_obj.Count);

			localmission_info row = Row(c, "ztemplate3");
			row.SendMessage("delete_this_mission");
			Assert.True(row.ui_sure_delete.activeSelf);
			Assert.True(File.Exists(Path.Combine(scenes, "ztemplate3.txt")));
			row.SendMessage("delete_this_mission");
			Assert.False(File.Exists(Path.Combine(scenes, "ztemplate3.txt")));
			Assert.Equal(3, c.missions_obj.Count);
			Assert.Equal("ab12", c.local_mapainfo_selected.path);

			// the examples are seeded once: a deleted one stays deleted
			Application.LoadLevel("ServerMaps");
			run.RunUntilLoaded("ServerMaps", 1);
			Assert.Equal(3, Object.FindObjectOfType<ServerMapsRequest>().local_mapainfos.Count);
			run.Play("send ServerMapsRequest go_back");
			run.RunUntilLoaded("main", 1);
		}
	}

	[Fact]
	public void CreateALevelOnAnOpenMapAndOpenItInTheEditor()
	{
		using (var run = new GameRun().Start())
		{
			OpenServerMaps(run);
			run.Play("send ServerMapsRequest create_level");
			var ui = Object.FindObjectOfType<ui_create_level>();
			Assert.True(DeadHunter.is_ui_window_opened);
			Assert.True(ui.colliders_button_maps[0].enabled);
			Assert.False(ui.colliders_button_maps[1].enabled);
			Assert.True(ui.candados[1].activeSelf);
			ui.textinput.Text = "My level";
			ui.SendMessage("update_levelname");
			ui.map_toggle.SelectedIndex = 0;
			ui.SendMessage("update_map");
			ui.SendMessage("mode_up");
			Assert.Equal("MEDIUM", ui.mode_text.text);
			ui.SendMessage("change_helicopter");
			ui.SendMessage("create_level");
			run.RunUntilLoaded("room", 1);
			Assert.True(DeadHunter.MODE_LEVEL_LOCAL_EDITOR);
			Assert.True(ServerMaps.newemptymission);
			Assert.Equal("001stand", LoadMission.localfilename);
			Assert.Equal("My level", LoadMission.mission_description);
			Assert.Equal(1, LoadMission.mission_map);
			Assert.Equal(100f, LoadMission.mission_recomended_power);
			Assert.Equal(1, LoadMission.helicopter);
			Assert.Equal(1, PlayerPrefs.GetInt("mapcreados"));
		}
	}

	[Fact]
	public void ShareALevelOnlyAfterATestThenUploadItAndShowItsCode()
	{
		using (var run = new GameRun().WithServer().Start())
		{
			ServerMapsRequest c = OpenServerMaps(run);
			Row(c, "ztemplate1").SendMessage("select_this_mission");
			run.Play("send ServerMapsRequest share_level");
			var share = Object.FindObjectOfType<ui_share_level>();
			Assert.False(share.btn_upload_level.GetComponent<Collider>().enabled);
			Assert.True(share.icon_level_checked_nook.activeSelf);

			share.SendMessage("cancel");
			Assert.False(DeadHunter.is_ui_window_opened);

			// a won test play marks it tested (TestPlayingALevelAndWinning...)
			PlayerPrefs.SetInt("ztemplate1_tested", 1);
			run.Play("send ServerMapsRequest share_level");
			share = Object.FindObjectOfType<ui_share_level>();
			Assert.True(share.btn_upload_level.GetComponent<Collider>().enabled);
			share.SendMessage("action_upload_level");
			run.Play("wait 3");
			string code = PlayerPrefs.GetString("ztemplate1");
			Assert.Matches("^[a-z1-9]{4}$", code);
			Assert.Equal(code, share.code_uploaded_level_text.text);
			Assert.True(share.ui_share.activeSelf);
			Assert.Equal(File.ReadAllText(Path.Combine(run.DataPath, "myLocalScenes", "ztemplate1.txt")),
				File.ReadAllText(Path.Combine(run.DataPath, "www", "levels", code + ".txt")));
			share.SendMessage("share_via_mail");
			Assert.Contains("showEmailComposer", run.Output.ToString());

			// an uploaded level shows its code at once
			share.SendMessage("cancel");
			run.Play("send ServerMapsRequest share_level");
			share = Object.FindObjectOfType<ui_share_level>();
			Assert.Equal(code, share.code_uploaded_level_text.text);
			Assert.False(share.btn_upload_level.activeSelf);
		}
	}

	[Fact]
	public void EditALevelPlaceAZombieAndAHumanSetThemAndThePlayerSaveListAndReadBack()
	{
		using (var run = new GameRun().Start())
		{
			ModeEditorLocal editor = CreateLevel(run, "Two");
			Assert.Equal(ModeEditorLocal.type_status.nuevamision, editor.status);
			run.Play("send MODE_EDITOR new_zombie_line");
			Assert.True(editor.spawn_container.gameObject.activeSelf);
			TapSpawn(run, 1);
			TapSpawn(run, 5);
			Assert.Equal(new[] { 1, 5 }, editor.points_selected);
			Assert.Equal(ModeEditorLocal.type_status.otrospuntos, editor.status);
			Assert.Equal("1B ", Object.FindObjectOfType<puntointermedio>().mytext.text.Replace("^c9009", ""));
			run.Play("send MODE_EDITOR change_zombie_status_up", "send MODE_EDITOR change_rotation_up", "send MODE_EDITOR change_initial_speed_up",
				"send MODE_EDITOR change_waittime1_up", "send MODE_EDITOR save_character_line");
			Assert.False(editor.spawn_container.gameObject.activeSelf);

			run.Play("send MODE_EDITOR new_human_line");
			TapSpawn(run, 2);
			run.Play("send MODE_EDITOR save_character_line");
			Assert.Equal(new[] { 1, 2 }, editor.uniqueIDs);
			Assert.Equal(2, editor.ui_characters_created.Count);

			run.Play("send MODE_EDITOR change_posID_up", "send MODE_EDITOR change_posID_down", "send MODE_EDITOR change_Offset_up", "send MODE_EDITOR change_weather");
			Assert.Equal("night", editor.weather_text.text);
			run.Play("send MODE_EDITOR create_mission_file");
			run.RunUntilLoaded("ServerMaps", 1);
			run.Play("wait 0.1");

			ServerMaps.mapainfo level = Row(Object.FindObjectOfType<ServerMapsRequest>(), "001stand").mymapainfo;
			Assert.Equal("Two", level.description);
			Assert.Equal(1, level.zombies);
			Assert.Equal(1, level.humans);
			ServerMaps.carga_local_mision_inLoadMission("001stand", 1);
			Assert.Equal(new[] { 1, 2 }, LoadMission.person_initial_position);
			Assert.Equal(new[] { 5, 0 }, LoadMission.person_objetive_position);
			Assert.Equal(new[] { 3, 0 }, LoadMission.person_type_human);
			Assert.Equal(new[] { 79f, 180f }, LoadMission.person_initial_rotation);
			Assert.Equal(new[] { 0.6f, 0f }, LoadMission.initial_speed);
			Assert.Equal(new[] { 3f, 0f }, LoadMission.start_to_up);
			Assert.Equal(new[] { 0.5f, 0f }, LoadMission.waittimes0);
			Assert.Equal(0, LoadMission.SpawnPlayerID);
			Assert.Equal(1f, LoadMission.initialposXoffset);
			Assert.Equal("night", LoadMission.weather);
		}
	}

	[Fact]
	public void DownloadALevelByItsCodeIntoAFreshDataFolderThenPlayIt()
	{
		using (var first = new GameRun().WithServer().Start())
		{
			string code = Upload(first, "ztemplate2");
			using (var run = new GameRun().Start())
			{
				ui_download_level download = OpenDownload(run);
				download.textinput.Text = "zz0z";
				download.SendMessage("update_codename");
				download.SendMessage("press_download");
				run.Play("wait 0.5");
				Assert.Equal("EL CODIGO NO EXISTE", download.ui_downloading_text.text);
				run.Play("wait 2");
				Assert.True(download.btn_download.activeSelf);

				download.textinput.Text = code;
				download.SendMessage("update_codename");
				download.SendMessage("press_download");
				run.RunUntilLoaded("room", 3);
				Assert.True(File.Exists(Path.Combine(run.DataPath, "myLocalScenes", code + ".txt")));
				Assert.True(DeadHunter.MODE_TEST_LOCALMISSION);
				Assert.Equal("Example 2", LoadMission.mission_description);
				Assert.Equal(9, EncryptedPlayerPrefs.GetInt("actual_hearts"));

				localmission_info row = Row(OpenServerMaps(run), code);
				Assert.Equal("DOWNLOADED", row.tagText.text);
			}
		}
	}

	[Fact]
	public void DownloadARandomLevelOfTheTopList()
	{
		using (var first = new GameRun().WithServer().Start())
		{
			string[] codes = { Upload(first, "ztemplate3"), Upload(first, "ztemplate2") };
			// the studio's list of the best levels, sent with the popup's own upload
			File.WriteAllText(Path.Combine(first.DataPath, "topbest_upload.txt"), codes[0] + ";\n" + codes[1] + ";\n");
			ui_download_level admin = OpenDownload(first);
			admin.StartCoroutine(admin.UploadLevelTop());
			first.Play("wait 1");
			using (var run = new GameRun().Start())
			{
				ui_download_level download = OpenDownload(run);
				download.SendMessage("getRandomCode");
				string code = download.textinput.Text;
				Assert.Contains(code, codes);
				download.SendMessage("press_download");
				run.RunUntilLoaded("room", 3);
				Assert.True(File.Exists(Path.Combine(run.DataPath, "myLocalScenes", code + ".txt")));
			}
		}
	}

	[Fact]
	public void ALevelIsSavedOnlyWithAZombieAndAHumanAndACharacterIsSelectedAndDeleted()
	{
		using (var run = new GameRun().Start())
		{
			ModeEditorLocal editor = CreateLevel(run, "Check");
			run.Play("send MODE_EDITOR new_human_line");
			TapSpawn(run, 2);
			run.Play("send MODE_EDITOR save_character_line", "send MODE_EDITOR create_mission_file", "wait 0.5");
			Assert.Equal("room", run.Scene);
			Assert.False(File.Exists(Path.Combine(run.DataPath, "myLocalScenes", "001stand.txt")));

			TapSpawn(run, 2, 0.5f);
			Assert.Equal(ModeEditorLocal.type_status.zombie_seleccionado, editor.status);
			Assert.Equal(new[] { 2 }, editor.points_selected);
			Assert.False(editor.iszombie);
			editor.ui_characters_created[0].SendMessage("delete_this_character");
			Assert.Empty(editor.uniqueIDs);
			Assert.Empty(editor.ui_characters_created);
		}
	}

	[Fact]
	public void TheEditorTutorialLeadsThroughAHumanAndAZombieRoute()
	{
		using (var run = new GameRun().Start())
		{
			ModeEditorLocal editor = CreateLevel(run, "Tutorial", true);
			var tutorial = Object.FindObjectOfType<TutorialEditor>();
			Assert.Equal(1, PlayerPrefs.GetInt("hidetutEditor"));
			Assert.False(editor.btn_addzombie.activeSelf);
			Assert.False(editor.btn_savemission.activeSelf);
			tutorial.step0a.GetComponent<tk2dUIItem>().SimulateClick();
			Assert.True(tutorial.steps_tutorial[0].activeSelf);
			editor.btn_addhuman.GetComponent<tk2dUIItem>().SimulateClick();
			Assert.True(tutorial.steps_tutorial[1].activeSelf);
			TapSpawn(run, 105);
			Assert.Empty(editor.points_selected);
			TapSpawn(run, 106);
			run.Play("wait 0.2");
			Assert.True(tutorial.steps_tutorial[2].activeSelf);
			editor.btn_savecharacter.GetComponent<tk2dUIItem>().SimulateClick();
			editor.btn_addzombie.GetComponent<tk2dUIItem>().SimulateClick();
			Assert.True(tutorial.steps_tutorial[4].activeSelf);
			run.Play("wait 0.6");
			TapSpawn(run, 219);
			run.Play("wait 0.2");
			TapSpawn(run, 26);
			run.Play("wait 0.2");
			TapSpawn(run, 106);
			run.Play("wait 0.2");
			Assert.Equal(new[] { 219, 26, 106 }, editor.points_selected);
			Assert.True(tutorial.steps_tutorial[7].activeSelf);
			editor.btn_savecharacter.GetComponent<tk2dUIItem>().SimulateClick();
			tutorial.steps_tutorial[8].GetComponent<tk2dUIItem>().SimulateClick();
			tutorial.steps_tutorial[9].GetComponent<tk2dUIItem>().SimulateClick();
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
			Assert.Equal(people, editor.uniqueIDs.Count);

			run.Play("send MODE_EDITOR new_zombie_line");
			TapSpawn(run, 1);
			TapSpawn(run, 5);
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
		using (var first = new GameRun().WithServer().Start())
		{
			string code = Upload(first, "ztemplate1");
			using (var run = new GameRun().Start())
			{
				ui_download_level download = OpenDownload(run);
				download.textinput.Text = code;
				download.SendMessage("update_codename");
				download.SendMessage("press_download");
				run.Play("wait 1");
				string name = ServerMaps.list_zombies_names[ServerMaps.list_zombies_id.IndexOf(21)];
				Assert.Equal("CONTAINS A SUPERZOMBIE LOCKED:" + name + " ", download.ui_downloading_text.text);
				Assert.Equal(10, EncryptedPlayerPrefs.GetInt("actual_hearts", 10));
				download.SendMessage("cancel");
				run.RunUntilLoaded("ServerMaps", 1);
				Assert.DoesNotContain("room", run.Loaded);
			}
		}
	}

	[Fact]
	public void TestPlayingALevelAndWinningMarksItTestedAndOpensItsUpload()
	{
		using (var run = new GameRun().Start())
		{
			// a level of this player's, as the editor saves it: a zombie walking from spawn 1 to 5, a human at 8
			ServerMaps.checkLocalPath();
			ServerMaps.getFilesfromLocalFolder();
			ServerMaps.reset_local_lines();
			ServerMaps.local_add_line_1("001stand", "stand", "Mine", 1, 50, 1, 1, "sunny", "0", 1);
			ServerMaps.local_add_line_2(0f, new Vector3(10f, 0f, 0f), 0, 0, 0);
			ServerMaps.local_add_line_zombie(1, 5, 0, 0, 0, 34f, 2, 1, 0, 4, 0.5f, 0f, 0.1f, 0f, 0f, 0f);
			ServerMaps.local_add_line_zombie(8, 0, 0, 0, 0, 180f, 0, 0, 0, 3, 0f, 0f, 0f, 0f, 0f, 0f);
			ServerMaps.save_local_mission("001stand");
			Row(OpenServerMaps(run), "001stand").SendMessage("select_this_mission");
			run.Play("send ServerMapsRequest share_level");
			Object.FindObjectOfType<ui_share_level>().SendMessage("test_level");
			run.RunUntilLoaded("room", 2);
			run.Play("wait 1");
			Object.FindObjectOfType<UIGameInitialControl>().button_start.GetComponent<tk2dUIItem>().SimulateClick();
			run.Play("wait 1");
			AutoFireCS player = Object.FindObjectOfType<AutoFireCS>();
			PersonControl2 zombie = Object.FindObjectOfType<createmutantes>().zombiesPersonControl[0];
			for (int shot = 0; shot < 6 && !DeadHunter.iscompleted; shot++)
			{
				player.player.LookAt(zombie.cuello.position);
				run.Play("wait 0.1");
				player.btn_fire.GetComponent<tk2dUIItem>().SimulateClick();
				run.Play("wait 1.5");
			}
			run.Play("wait 5");
			var results = Object.FindObjectOfType<ui_resultado>();
			Assert.True(results.ui_resultado_localmission.activeSelf);
			Assert.Equal("Mine", results.ui_levelname_txt.text);
			Assert.Equal(1, PlayerPrefs.GetInt("001stand_tested"));
			results.btn_siguiente.GetComponent<tk2dUIItem>().SimulateClick();
			run.RunUntilLoaded("ServerMaps", 1);
			run.Play("wait 0.1");
			Row(Object.FindObjectOfType<ServerMapsRequest>(), "001stand").SendMessage("select_this_mission");
			run.Play("send ServerMapsRequest share_level");
			Assert.True(Object.FindObjectOfType<ui_share_level>().btn_upload_level.GetComponent<Collider>().enabled);
		}
	}

	[Fact]
	public void EditAnExampleLevelDeleteAZombieAndSaveItUntested()
	{
		using (var run = new GameRun().Start())
		{
			ServerMapsRequest c = OpenServerMaps(run);
			PlayerPrefs.SetInt("ztemplate3_tested", 1);
			Row(c, "ztemplate3").SendMessage("select_this_mission");
			c.btn_edit.GetComponent<tk2dUIItem>().SimulateClick();
			run.RunUntilLoaded("editorLocal", 2);
			run.Play("wait 1");
			var editor = Object.FindObjectOfType<ModeEditorLocal>();
			Assert.Equal(new[] { 1, 2, 3, 4 }, editor.uniqueIDs);
			Assert.Equal(ModeEditorLocal.type_status.inicio, editor.status);
			Assert.Equal("Example 1", editor.textinput.Text);
			editor.ui_characters_created[2].SendMessage("delete_this_character");
			run.Play("send MODE_EDITOR create_mission_file");
			run.RunUntilLoaded("ServerMaps", 1);
			Assert.False(PlayerPrefs.HasKey("ztemplate3_tested"));
			ServerMaps.carga_local_mision_inLoadMission("ztemplate3", 1);
			Assert.Equal(new[] { 178, 95, 41 }, LoadMission.person_initial_position);
		}
	}

	[Fact]
	public void ALevelStartingInTheHelicopterShowsItsPathAndSavesTheChosenPathAndTime()
	{
		using (var run = new GameRun().Start())
		{
			ServerMapsRequest c = OpenServerMaps(run);
			Row(c, "ztemplate2").SendMessage("select_this_mission");
			c.btn_edit.GetComponent<tk2dUIItem>().SimulateClick();
			run.RunUntilLoaded("editorLocal", 2);
			run.Play("wait 1");
			var editor = Object.FindObjectOfType<ModeEditorLocal>();
			Assert.Equal(7, editor.uniqueIDs.Count);
			Assert.False(editor.boxPlayerEditor.gameObject.activeSelf);
			Assert.True(editor.ui_player_helicopter_subpanel.activeSelf);
			Assert.Equal(50, editor.lineRendererHelicoptero.vertexCount);
			Assert.Equal("30s", editor.helicopterTime_text.text);
			run.Play("send MODE_EDITOR change_helicopter_minus", "send MODE_EDITOR change_helicopter_time_add", "send MODE_EDITOR create_mission_file");
			run.RunUntilLoaded("ServerMaps", 1);
			ServerMaps.carga_local_mision_inLoadMission("ztemplate2", 1);
			Assert.Equal(2, LoadMission.helicopter);
			Assert.Equal(40, LoadMission.helicopterTime);

			// a new level with the helicopter takes its first path's own time
			editor = CreateLevel(run, "Flight", false, true);
			Assert.Equal("30s", editor.helicopterTime_text.text);
		}
	}

	[Fact]
	public void AGameOpenedFromALevelLinkDownloadsThatLevel()
	{
		using (var first = new GameRun().WithServer().Start())
		{
			string code = Upload(first, "ztemplate3");
			using (var run = new GameRun().Start())
			{
				DeadHunter.downloadFromURL = true;
				DeadHunter.URLLevel = code;
				OpenServerMaps(run);
				run.RunUntilLoaded("room", 3);
				Assert.Equal(File.ReadAllText(Path.Combine(first.DataPath, "www", "levels", code + ".txt")),
					File.ReadAllText(Path.Combine(run.DataPath, "myLocalScenes", code + ".txt")));
				Assert.Equal("Example 1", LoadMission.mission_description);
			}
		}
	}
}
