using System;

namespace Evtero
{
	/// <summary>
	/// Counts game pulses between display pulses. A second game pulse before the next display pulse
	/// raises PausePulsate, and the next display pulse then raises ResumePulsate.
	/// </summary>
	public class MonitorFramePulse : IManualFramePulse
	{
		//дополнительный монитор обновлений экрана
		//предупреждает проблему неравномерного анимационного движения
		//возникающую из-за проблемы вертикальной синхронизации fps кадров в секунду и fps обновлений экрана
		//монитор синхронизирует таймлайны игрового и графического тактовых импульсов
		private ulong gamePulseCounter;
		private IFramePulse masterPulser;
		private bool monitorStarted;
		
		public MonitorFramePulse(IFramePulse masterPulser)
		{
			monitorStarted = false;
			this.masterPulser = masterPulser;
		}
		
		public void Reset()
		{
			gamePulseCounter = 0;
		}
		
		/// <summary>
		/// Синхронизируем счётчик графических обновлений с игровыми обновлениями на первый игровой такт
		/// </summary>
		public void StartMonitor()
		{
			if (monitorStarted == false)
			{
				monitorStarted = true;
				gamePulseCounter = 0;
				// The monitorStarted flag keeps this handler from being subscribed twice.
				masterPulser.FramePulsate += OnGameFramePulse;
			}
		}

		public void StopMonitor()
		{
			if (monitorStarted == true)
			{
				monitorStarted = false;
				masterPulser.FramePulsate -= OnGameFramePulse;
			}
		}
		
		private void OnGameFramePulse(GameTime time)
		{
			if (monitorStarted)
			{
				++gamePulseCounter;
				// Fires only on the exact second game pulse, so a third or later pulse in the same
				// display interval does not raise it again.
				if (gamePulseCounter == 2) //выполняем двойной игровой такт
				{
					if (PausePulsate != null)
						PausePulsate(time);
				}
			}
		}
		
		/// <summary>
		/// Происходит при дублировании игровых тактов
		/// </summary>
		public event Action<GameTime> PausePulsate;
		
		/// <summary>
		/// Происходит при нормальном игровом такте
		/// </summary>
		public event Action<GameTime> ResumePulsate;
		
		public event Action<GameTime> FramePulsate;

		public void Pulsate(uint frameUID, GameTime time)
		{
			if (monitorStarted)
			{
				// A count above 1 means PausePulsate was raised in this interval, so Resume pairs
				// with it.
				if (gamePulseCounter > 1)
				{
					if (ResumePulsate != null)
						ResumePulsate(time);
				}
				// The counter resets on every display pulse while started, so each interval is
				// counted separately.
				gamePulseCounter = 0;
			}
			// Forwarded on every call, even when the monitor is stopped, and frameUID is not
			// checked.
			if (FramePulsate != null)
			{
				FramePulsate(time);
			}
		}
	}
}
