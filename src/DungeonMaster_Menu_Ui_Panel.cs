/*
 * An empty menu panel type that adds nothing to Menu_Ui_Panel.
 */
namespace IxvaVo
{
    public class DungeonMaster_Menu_Ui_Panel : Menu_Ui_Panel { }
}
