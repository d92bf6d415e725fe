/*
 * Menu item that calls the host's UpdateCurrentTabAppIcons delegate when one is set, and otherwise
 * does nothing.
 */
namespace RolanPlugin.EmptyRightContext;

public class UpdateCurrentTabAppIcons : IEmptyRightContext
{
    public string ItemName => "更新图标(AppLoader)";

    public object OnClicked()
    {
        if (RolanConsts.UpdateCurrentTabAppIcons != null) RolanConsts.UpdateCurrentTabAppIcons();
        return null;
    }
}
