/*
 * Holds the story screen's scene references in one component: panels, character body and face
 * sprites, text and name labels, skip, next and choice buttons, audio sources and character
 * atlases. TypingText finds it by the Manager tag and writes through uilTextLabel and goNextBtn.
 */
using UnityEngine;

public class StoryPropertyMng : MonoBehaviour
{

	[HideInInspector]public GameObject goWhiteFade;

	public GameObject goStoryPanel;
	[HideInInspector]public GameObject goStoryBg;
	[HideInInspector]public GameObject goStill;
	[HideInInspector]public UISprite uisStoryBg;

	public GameObject goCharaPanel;
	public GameObject goMenBody;
	public UISprite uisMenBody;
	public UISprite uisMenFace;
	public GameObject goGirlBody;
	public UISprite uisGirlBody;
	public UISprite uisGirlFace;

	public GameObject goTextSet;
	public UILabel uilTextLabel;
	public UILabel uilNameLabel;

	public GameObject goSkipBtn;

	/// <summary>
	/// TypingText switches this object's BoxCollider on and off, so the object must carry one.
	/// </summary>
	public GameObject goNextBtn;

	public GameObject goSelectBtns;
	public UISprite uisSelectBtnUp;
	public UISprite uisSelectBtnDown;
	public BtnMng bmSelectBtnUp;
	public BtnMng bmSelectBtnDown;
	public BtnMng bmNextBtn;

	public AudioSource asBgm;
	public AudioSource asOneShot;

	public UIAtlas uiaAtsutoAtlas;
	public UIAtlas uiaHirotoAtlas;
	public UIAtlas uiaHyosukeAtlas;
	public UIAtlas uiaMaoAtlas;
	public UIAtlas uiaNagisaAtlas;

}
