// Stand-in for the maker's control library: an on/off switch (a ToggleSwitch, so it has Click).
using Avalonia.Controls;

namespace Solribex.Apresentacao.Avalonia.ToggleSwitches;

public class VToggleSwitch : ToggleSwitch
{
    protected override Type StyleKeyOverride => typeof(ToggleSwitch);
}
