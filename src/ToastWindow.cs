using System;
using System.Drawing;
using System.Windows.Forms;

namespace TalneZo
{
    /// <summary>
    /// Krátké oznámení, které se po uplynutí Duration samo zavře. ToastRect (pokud je zadán) určuje
    /// polohu a velikost okna na obrazovce, jinak se okno zobrazí uprostřed vlastníka.
    /// </summary>
    public partial class ToastWindow : Form
    {
        public string Message
        {
            get { return LblToastMessage.Text; }
            set { LblToastMessage.Text = value; }
        }

        public TimeSpan Duration { get; set; } = TimeSpan.FromSeconds(2);

        public Rectangle ToastRect { get; set; } = Rectangle.Empty;

        public ToastWindow()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            if (!ToastRect.IsEmpty)
            {
                StartPosition = FormStartPosition.Manual;
                Bounds = ToastRect;
            }
            base.OnLoad(e);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            TimerToastClose.Interval = Math.Max(1, (int)Duration.TotalMilliseconds);
            TimerToastClose.Start();
        }

        private void TimerToastClose_Tick(object sender, EventArgs e)
        {
            TimerToastClose.Stop();
            Close();
        }

        private void LblToastMessage_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
