/*
 * Draws a spinning ring by animating a Path's Data through a looping storyboard of precomputed arc
 * strings. AnimatePath builds one discrete key frame per degree, each a path string for the arc
 * swept so far, and adds the animation to the shared storyboard. The constructor builds the
 * 360-frame animation but does not start it: Start begins it, Completed restarts it so it loops,
 * and Unloaded stops it.
 */
using System;
using System.Globalization;

using Windows.Foundation;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media.Animation;
using Windows.UI.Xaml.Shapes;

namespace Places.Tapas.UI.UserControls
{
    public sealed partial class SimpleProgressRing : UserControl
    {
        /// <summary>
        /// Shared by AnimatePath and the control methods; each AnimatePath call adds another child
        /// animation to it.
        /// </summary>
        private Storyboard storyboard;

        public SimpleProgressRing()
        {
            this.InitializeComponent();
            this.storyboard = new Storyboard();
            this.storyboard.Completed += storyboard_Completed;
            this.Unloaded += SimpleProgressRing_Unloaded;
            this.AnimatePath(this.progressPath, 20, new Point(20, 0), 359);
        }

        private void SimpleProgressRing_Unloaded(object sender, RoutedEventArgs e)
        {
            storyboard.Stop();
        }      

        private void storyboard_Completed(object sender, object e)
        {
            this.storyboard.Begin();
        }

        public void Start()
        {
            this.storyboard.Begin();
        }

        public void Stop()
        {
            this.storyboard.Stop();
        }

        public void Pause()
        {
            this.storyboard.Pause();
        }

        public void Resume()
        {
            this.storyboard.Resume();
        }

        /// <summary>
        /// With the constructor's arguments (radius 20, finalAngle 359, timeStep 0.01) this adds
        /// 360 frames, the last at 3.59 seconds. Every point, the start point included, is shifted
        /// by 5 on both axes.
        /// </summary>
        public void AnimatePath(Path progressPath, double radius, Point initialPoint, double finalAngle = 180, double timeStep = 0.01)
        {
            var animation = new ObjectAnimationUsingKeyFrames();
            
            Storyboard.SetTarget(animation, progressPath);
            Storyboard.SetTargetProperty(animation, "(Path.Data)");

            Point centro = new Point(radius, radius);

            for (int i = 0; i <= finalAngle; i++)
            {                
                var frame = new DiscreteObjectKeyFrame();
                frame.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromSeconds(i*timeStep));

                Point postInicio = new Point(radius, 0);
                Point postFim = new Point(radius, 0);
                
                // The point lies at angle 270 - i degrees on the circle around (radius, radius).
                // For i = 0 that is the top, (radius, 0); for i = 90 with radius 20 it is (0, 20),
                // drawn at (5, 25). Below 180 both arc commands end at that point.
                if (i < 180)
                {
                    postInicio.X = Math.Cos(Math.PI * (270 - i) / 180) * radius + centro.X;
                    postInicio.Y = Math.Sin(Math.PI * (270 - i) / 180) * radius + centro.Y;
                    postFim = postInicio;
                }
                else
                {
                    // From 180 on, the sweep is split at the bottom (radius, 2 * radius) so each
                    // arc covers at most half the circle, which an arc command with the large-arc
                    // flag 0 can draw.
                    postInicio = new Point
                    {
                        X = radius,
                        Y = radius * 2
                    };

                    postFim.X = Math.Cos(Math.PI * (270 - i) / 180) * radius + centro.X;
                    postFim.Y = Math.Sin(Math.PI * (270 - i) / 180) * radius + centro.Y;
                }

                // Two arc commands with rotation, large-arc and sweep flags all 0, where {2} is
                // the radius for both axes.
                string parametrosDeCaminho = "m {0},{1} A {2},{2} 0 0 0 {3},{4} A {2},{2} 0 0 0 {5},{6}";

                // InvariantCulture keeps a period as the decimal separator, which the path syntax
                // needs whatever the user's locale.
                frame.Value = string.Format(CultureInfo.InvariantCulture, parametrosDeCaminho, 
                    initialPoint.X + 5, initialPoint.Y + 5, radius, postInicio.X + 5, postInicio.Y + 5, postFim.X + 5, postFim.Y + 5);

                animation.KeyFrames.Add(frame);
            }

            this.storyboard.Children.Add(animation);
        }

    }
}
