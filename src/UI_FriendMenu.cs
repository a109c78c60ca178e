/*
 * Gathers references for the friend panel on top of the float-menu base. These are the search
 * input and buttons, and three paired pages (Exist/NoFriend, Require/NoRequire,
 * Response/NoResponse). Each list also has its own LoopScroll and item array, plus Facebook invite
 * and share buttons. The only behaviour added writes the friend count into its label as plain
 * decimal text.
 */
using UnityEngine;

public class UI_FriendMenu : UI_FloatMenu {
    public UILabel m_FriendCount;

	public GameObject m_JumpToSeachButton;
	public UIInput m_SeachInput;
    public GameObject m_NormalSeachButton;
    public GameObject m_ExSeachButton;

    public GameObject m_ExistFriendPage;
    public GameObject m_NoFriendPage;

    public GameObject m_RequireFriendPage;
    public GameObject m_NoRequirePage;

    public GameObject m_ResponseFriendPage;
    public GameObject m_NoResponsePage;

    public GameObject m_FbInviteButton;
    public GameObject m_FbShareButton;

    public LoopScroll m_ExistLoopScroll;
    public FriendExistItem[] m_ExistItem;

    public LoopScroll m_SearchLoopScroll;
    public FriendSearchItem[] m_SearchItem;

    public LoopScroll m_RequireLoopScroll;
    public FriendRequireItem[] m_RequireItem;
   
    public LoopScroll m_ResponseLoopScroll;
    public FriendResponseItem[] m_ResponseItem;

    public void SetFriendCount(int i_count) {
        m_FriendCount.text = i_count.ToString();
    }
}
