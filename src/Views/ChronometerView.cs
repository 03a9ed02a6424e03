/*
 * Shows a clock on a label that counts up from, or down to, a base time on the shared
 * ShareCode.clock millisecond counter. Start and Stop switch the designer's 30 ms timer. Each tick
 * takes the signed difference from the base, formats its absolute value and shows negative results
 * in red with a leading minus. The first negative tick raises CountDownFinished, and a flag blocks
 * repeats until ClockBase moves ahead of the clock.
 */
using System;
using System.Windows.Forms;
using System.Linq;

namespace Sudoku16App.Views
{
    public partial class ChronometerView : UserControl
    {

        /// <summary>
        /// This is the start point when counting up and the deadline when counting down.
        /// </summary>
        private long mBase;
        private bool mCountDown;
        private bool mCountDownFinished;
        private ChronometerFormat mFormatUnit;

        public long ClockBase
        {
            get { return mBase; }
            set
            {
                mBase = value;
                // The event is re-armed only if the new base is still ahead of the clock.
                if (ShareCode.clock.ElapsedMilliseconds < value)
                {
                    mCountDownFinished = false;
                }
            }
        }

        public bool IsCountDown
        {
            get { return mCountDown; }
            set { mCountDown = value; }
        }

        public event EventHandler CountDownFinished;

        public ChronometerView()
        {
            InitializeComponent();
            Program.InitializeControlDesign(this, 12);
            // Starting at the current reading makes a fresh count-up show zero.
            mBase = GetProcessRealtime;
        }

        private long GetProcessRealtime
        {
            get
            {
                return ShareCode.clock.ElapsedMilliseconds;
            }
        }

        public void Start()
        {
            Timer.Enabled = true;
            Timer.Start();
        }

        public void Stop()
        {
            Timer.Enabled = false;
            Timer.Stop();
        }

        public long ElapsedTime
        {
            get
            {
                // Clamped at zero, unlike the displayed text, so an overrun reports 0.
                return Math.Max(mCountDown ? (mBase - GetProcessRealtime) : (GetProcessRealtime - mBase), 0);
            }
        }

        public void SetFormatUnit(ChronometerFormat formatUnit)
        {
            mFormatUnit = formatUnit;
        }


        private void Timer_Tick(object sender, EventArgs e)
        {
            long now = GetProcessRealtime;
            // Negative means past the deadline, or before a future base when counting up; both
            // cases raise the event.
            long timeDiff = (mCountDown) ? (mBase - now) : (now - mBase);

            bool isLessZero = false;

            if (timeDiff < 0)
            {
                timeDiff = -timeDiff;
                isLessZero = true;

                // Raised once per overrun; e is passed as null. The flag is set first, so a handler
                // that starts a new countdown clears it for that one.
                if (!mCountDownFinished)
                {
                    mCountDownFinished = true;
                    CountDownFinished?.Invoke(this, null);
                }
            }

            string elpasedTimeStr = FormatTime(timeDiff);

            if (isLessZero)
            {
                elpasedTimeStr = "-" + elpasedTimeStr;
                LblTime.ForeColor = System.Drawing.Color.Red;
            }
            else
            {
                LblTime.ForeColor = System.Drawing.Color.Black;
            }

            LblTime.Text = elpasedTimeStr;            
        }

        public void SetTextAlign(System.Drawing.ContentAlignment align)
        {
            LblTime.TextAlign = align;
        }

        private string FormatTime(long timeMillis)
        {
            // Integer division drops fractions: 3,725,000 ms is 3725 s, which gives 1 hour, 2
            // minutes and 5 seconds.
            long timeSecond = timeMillis / 1000;
            long elapsedHour = timeSecond / (3600);
            long elapsedMinute = (timeSecond / 60) % 60;
            long elapsedSecond = timeSecond % 60;

            string result = string.Format(
                "{0}시간 {1:D2}분 {2:D2}초",
                elapsedHour,
                elapsedMinute,
                elapsedSecond
            );

            switch(mFormatUnit)
            {
                // Minutes don't wrap here, so 3725 s shows 62 minutes. SECONDS_ONLY shows 3725 and
                // SECONDS_MS shows 3725.000. Any other unit keeps the hour layout.
                case ChronometerFormat.MMSS:
                    result = string.Format("{0:D2}분 {1:D2}초", (timeSecond / 60), elapsedSecond);
                    break;
                case ChronometerFormat.SECONDS_ONLY:
                    result = string.Format("{0}초", (timeSecond));
                    break;
                case ChronometerFormat.SECONDS_MS:
                    result = string.Format("{0:F3}초", ((double)timeMillis / 1000));
                    break;
            }

            return result;
        }

    }
}
