/// <summary>
/// TextMeshPro helpers; the scripts here name it with using static and call none of it.
/// </summary>
public static class TextMeshProUGUI_Extends
{
}
