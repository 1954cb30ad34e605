/*
 * Panel that restarts a 100 ms timer on every paint, so the tick comes only once painting pauses;
 * if a mode change was flagged, the tick sets the vertical scroll to the saved position scaled to
 * the current maximum and clears the flag.
 */
using System;
using System.Security.Permissions;
using System.Windows.Forms;

namespace XmlUIComponents
{
    public class MyPanel : Panel
    {
        public bool isChangingMode { get; set; }
        public int scrollValue { get; set; }
        public int maxScrollValue { get; set; }

        Timer timer = new Timer();

        public MyPanel()
        {
            timer.Interval = 100;   //We gain a bit of time when diminishing the timer's interval
            timer.Tick += new System.EventHandler(onTimerTick);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            timer.Stop();
            timer.Start();
        }

        private void onTimerTick(object sender, EventArgs e)
        {
            //Sequential Mode adjustments
            if (isChangingMode)
            {
                // Example: value 50 saved with maximum 200, and a current maximum of 400, gives
                // 400*50/200 = 100, the same relative position.
                this.VerticalScroll.Value = this.VerticalScroll.Maximum * scrollValue / maxScrollValue;
                isChangingMode = false;
            }

            timer.Stop();
        }


    }
}
