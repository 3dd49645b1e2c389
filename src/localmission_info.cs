/*
 * Shows one saved mission in a list and passes the player's actions on to ServerMapsRequest.
 * update_info builds the entry from mymapainfo: text, region background, one threat icon,
 * selection and completion marks, a lock, and a coloured tag. select_this_mission reports the
 * choice and redraws. Deleting takes two presses: the first shows a confirmation, and the second
 * asks the request object to delete.
 */
using System;
using UnityEngine;

public class localmission_info : MonoBehaviour
{
    public localmission_info()
    {
    }

    private void Start()
    {
    }

    private void Update()
    {
    }

    public void update_info()
    {
        this.ui_description.text = this.mymapainfo.description.ToUpper() + string.Empty;
        this.ui_description.Commit();
        // The background sprite comes from the region number; for example, region 3 uses
        // "btn_editmissions_3".
        String name = "btn_editmissions_" + this.mymapainfo.region;
        Int32 spriteIdByName = this.bg_region.GetSpriteIdByName(name);
        this.bg_region.spriteId = spriteIdByName;
        // Exactly one of three icons shows: the helicopter when set, otherwise the super-zombie
        // icon when there are any, otherwise the girl.
        if (this.mymapainfo.helicopter == 0)
        {
            this.ui_helic.SetActive(false);
            if (this.mymapainfo.superzombies > 0)
            {
                this.ui_girl.SetActive(false);
                this.ui_superz.SetActive(true);
            }
            else
            {
                this.ui_girl.SetActive(true);
                this.ui_superz.SetActive(false);
            }
        }
        else
        {
            this.ui_helic.SetActive(true);
            this.ui_girl.SetActive(false);
            this.ui_superz.SetActive(false);
        }
        if (this.isselected)
        {
            this.bgbt.SetActive(true);
        }
        else
        {
            this.bgbt.SetActive(false);
        }
        if (this.mymapainfo.istestedOK)
        {
            this.ui_completed.SetActive(true);
        }
        else
        {
            this.ui_completed.SetActive(false);
        }
        String @string = PlayerPrefs.GetString("editorplus", "A");
        // Region 1 is always open, and "editorplus" set to "Z" opens every region. Inside an open
        // region the lock still shows if the mission has blocked zombies.
        if (SaveLoadData.loadInt("region_unlocked_" + this.mymapainfo.region, 0) == 1 || this.mymapainfo.region == 1 || @string == "Z")
        {
            if (this.mymapainfo.hasZombiesBlocked)
            {
                this.ui_candado.SetActive(true);
            }
            else
            {
                this.ui_candado.SetActive(false);
            }
        }
        else
        {
            this.ui_candado.SetActive(true);
        }
        // tagtype picks both the background colour from tagColors and the label text below.
        this.tagBGsprite.color = this.tagColors[this.mymapainfo.tagtype];
        switch (this.mymapainfo.tagtype)
        {
        case 0:
            this.tagText.text = LoadLanguage.gettext("MY MISSION");
            break;
        case 1:
            this.tagText.text = this.mymapainfo.fb_friendname.ToUpper();
            break;
        case 2:
            this.tagText.text = LoadLanguage.gettext("DOWNLOADED");
            break;
        case 3:
            this.tagText.text = LoadLanguage.gettext("EXAMPLE");
            break;
        }
        this.tagText.Commit();
        // The tag icon is bright while the list is filtered by a tag (tagFiltered is not -1) and
        // dimmed otherwise.
        if (this.myserverrequest.tagFiltered != -1)
        {
            this.tagicon.color = (UnityEngine.Color)new UnityEngine.Color32(255, 255, 255, 255);
        }
        else
        {
            this.tagicon.color = (UnityEngine.Color)new UnityEngine.Color32(0, 0, 0, 132);
        }
    }

    public void select_this_mission()
    {
        this.myserverrequest.select_local_map(this.mymapainfo);
        this.isselected = true;
        this.update_info();
    }

    public void delete_this_mission()
    {
        if (this.suredelete)
        {
            // Any scheduled cancel_delete is dropped before the delete request is sent.
            base.CancelInvoke("cancel_delete");
            this.myserverrequest.delete_local_mission(this.mymapainfo);
        }
        else
        {
            this.ui_sure_delete.SetActive(true);
            // suredelete arms the second press; cancel_delete disarms it and hides the prompt.
            this.suredelete = true;
        }
    }

    public void cancel_delete()
    {
        this.ui_sure_delete.SetActive(false);
        this.suredelete = false;
    }

    public void pressTag()
    {
        Debug.Log("Press Filter by:" + this.mymapainfo.tagtype);
        this.myserverrequest.filterByTag(this.mymapainfo.tagtype);
    }

    public ServerMapsRequest myserverrequest;

    public ServerMaps.mapainfo mymapainfo;

    public tk2dTextMesh ui_description;

    public tk2dSlicedSprite bg_region;

    public GameObject ui_girl;

    public GameObject ui_helic;

    public GameObject ui_superz;

    public GameObject bgbt;

    public Boolean isselected;

    public GameObject ui_completed;

    public GameObject ui_downloaded;

    public GameObject ui_candado;

    public GameObject ui_sure_delete;

    private Boolean suredelete;

    public tk2dBaseSprite tagBGsprite;

    public tk2dTextMesh tagText;

    public tk2dBaseSprite tagicon;

    /// <summary>
    /// Tag background colours, indexed by tagtype: own mission, friend, downloaded, example, and a
    /// fifth dark entry.
    /// </summary>
    private Color[] tagColors = new UnityEngine.Color[]
    {
        (UnityEngine.Color)new UnityEngine.Color32(244, 81, 0, 144),
        (UnityEngine.Color)new UnityEngine.Color32(0, 95, 180, 120),
        (UnityEngine.Color)new UnityEngine.Color32(255, 185, 0, 130),
        (UnityEngine.Color)new UnityEngine.Color32(108, 255, 88, 117),
        (UnityEngine.Color)new UnityEngine.Color32(32, 32, 32, byte.MaxValue)
    };
}
