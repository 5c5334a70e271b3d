using System.Configuration;
using System.Drawing;

namespace AsDim.Properties
{
    /// <summary>
    /// User settings: the calculation window's bounds and the largest gross weight [t] of the
    /// weight distributions.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool BerechnungsformMaximized { get => (bool)this[nameof(BerechnungsformMaximized)]; set => this[nameof(BerechnungsformMaximized)] = value; }

        [UserScopedSetting, DefaultSettingValue("1000, 740")]
        public Size BerechnungsformSize { get => (Size)this[nameof(BerechnungsformSize)]; set => this[nameof(BerechnungsformSize)] = value; }

        [UserScopedSetting, DefaultSettingValue("0, 0")]
        public Point BerechnungsformPosition { get => (Point)this[nameof(BerechnungsformPosition)]; set => this[nameof(BerechnungsformPosition)] = value; }

        [UserScopedSetting, DefaultSettingValue("60")]
        public int MaxGesamtgewicht { get => (int)this[nameof(MaxGesamtgewicht)]; set => this[nameof(MaxGesamtgewicht)] = value; }
    }
}
