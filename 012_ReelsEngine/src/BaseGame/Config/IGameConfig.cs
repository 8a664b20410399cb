/*
 * Groups the static layout, anticipation settings and separate spin settings for regular, free and
 * gift spins.
 */
namespace ReelsEngine.BaseGame.Config
{
	public interface IGameConfig
	{
		IStaticConfig StaticConfig {
			get;
		}

		IAnticipationConfig AnticipationConfig {
			get;
		}

		ISpinConfig RegularSpinConfig {
			get;
		}

		ISpinConfig FreeSpinConfig {
			get;
		}

		ISpinConfig GiftSpinConfig {
			get;
		}
	}
}
