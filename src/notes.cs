/*
 * Shows collectible notes one at a time, with left and right navigation. Start loads the note
 * texts for the current language, reads each note's unlocked flag from "note_N_win", and opens on
 * the note named by DeadHunter.show_note_unlocked. show then displays either the note text or its
 * locked hint. close resets that marker, clears the UI flag and destroys the window.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class notes : MonoBehaviour
{
    public notes()
    {
    }

    private void Start()
    {
        this.notes_unlocked = new List<Int32>();
        // show_note_unlocked is one-based; a value of 0 gives index -1, which show clamps to the
        // first note.
        this.indice_actual = DeadHunter.show_note_unlocked - 1;
        this.load_notes();
        // notes_unlocked is filled in step with notas_list, so both lists share the same index.
        for (Int32 i = 0; i < this.notas_list.Count; i++)
        {
            this.notes_unlocked.Add(SaveLoadData.loadInt("note_" + (i + 1) + "_win", 0));
        }
        this.show();
        // After a 3-second delay, the note makes a full turn every 10 seconds, looping without
        // end.
        iTween.RotateAdd(this.note_obj, iTween.Hash(new object[]
        {
            "z",
            -360,
            "time",
            10,
            "delay",
            3,
            "easetype",
            this.mytipe,
            "looptype",
            iTween.LoopType.loop
        }));
    }

    private void Update()
    {
    }

    private void next_note()
    {
        this.indice_actual++;
        this.show();
    }

    private void previous_note()
    {
        this.indice_actual--;
        this.show();
    }

    private void show()
    {
        // The "new" badge shows only on the note that was just unlocked.
        if (DeadHunter.show_note_unlocked != 0 && this.indice_actual == DeadHunter.show_note_unlocked - 1)
        {
            this.new_unlocked.SetActive(true);
        }
        else
        {
            this.new_unlocked.SetActive(false);
        }
        // The left button hides on the first note and the right button on the last.
        if (this.indice_actual == 0)
        {
            this.btn_left.SetActive(false);
        }
        else
        {
            this.btn_left.SetActive(true);
        }
        if (this.indice_actual >= this.notas_list.Count - 1)
        {
            this.btn_right.SetActive(false);
        }
        else
        {
            this.btn_right.SetActive(true);
        }
        // Clamping keeps indice_actual inside the list for the lookups below.
        if (this.indice_actual <= 0)
        {
            this.indice_actual = 0;
        }
        if (this.indice_actual >= this.notas_list.Count)
        {
            this.indice_actual = this.notas_list.Count - 1;
        }
        this.note_title.text = LoadLanguage.gettext("Note") + " " + (this.indice_actual + 1);
        this.note_title.Commit();
        if (this.notes_unlocked[this.indice_actual] == 1)
        {
            this.locked.SetActive(false);
            this.locked_text.gameObject.SetActive(false);
            this.note_text.gameObject.SetActive(true);
            this.note_text.text = this.notas_list[this.indice_actual];
            this.note_text.Commit();
        }
        else
        {
            this.locked_text.gameObject.SetActive(true);
            this.note_text.gameObject.SetActive(false);
            this.locked.SetActive(true);
            // Locked hints come from language keys; index 2 uses "note_3_locked".
            this.locked_text.text = LoadLanguage.gettext("note_" + (this.indice_actual + 1) + "_locked");
            this.locked_text.Commit();
        }
        if (!DeadHunter.ALLOW_LOGGER)
        {
            return;
        }
        ScreenCapture.logger_add_line("NOTA DESBLOQUEADA: " + (this.indice_actual + 1));
    }

    private void load_notes()
    {
        this.notas_list = new List<String>();
        // Tries files note1 to note19 for the current language and skips any that are missing.
        for (Int32 i = 1; i < 20; i++)
        {
            String text = "notes/note" + i + "_" + LoadLanguage.language;
            TextAsset textAsset = (TextAsset)Resources.Load(text, typeof(TextAsset));
            if (textAsset)
            {
                this.notas_list.Add(textAsset.text);
            }
        }
    }

    private void close()
    {
        DeadHunter.show_note_unlocked = 0;
        DeadHunter.is_ui_window_opened = false;
        UnityEngine.Object.Destroy(base.gameObject);
    }

    public GameObject note_obj;

    public tk2dTextMesh note_title;

    public tk2dTextMesh note_text;

    public tk2dTextMesh locked_text;

    public List<String> notas_list;

    public GameObject btn_left;

    public GameObject btn_right;

    private Int32 indice_actual;

    public iTween.EaseType mytipe;

    public List<Int32> notes_unlocked;

    public GameObject locked;

    public GameObject new_unlocked;
}
