using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Dranefen.GUI;
using Xunit;

namespace Visions.Tests
{
    public class SkinnedControlsTests
    {
        static DialogResultType AnswerMessageBox(string buttonText, bool applyToAll, MessageBoxButtons buttons)
        {
            Timer timer = new Timer();
            timer.Interval = 200;
            timer.Tick += delegate
            {
                Dranefen.GUI.MessageBox box = Application.OpenForms.OfType<Dranefen.GUI.MessageBox>().FirstOrDefault();
                if (box == null || !box.Visible)
                    return;
                timer.Stop();
                box.ApplyForAllChecked = applyToAll;
                box.Buttons.First(b => b.Text == buttonText).PerformClick();
            };
            timer.Start();
            DialogResultType result = MsgBox.Show("Overwrite the file?", "Visions", buttons, "Apply to all images");
            timer.Dispose();
            return result;
        }

        [Fact]
        public void MessageBoxAnswersTheButtonPressed()
        {
            Assert.Equal(DialogResultType.No, AnswerMessageBox("No", false, MessageBoxButtons.YesNoCancel));
            Assert.Equal(DialogResultType.Cancel, AnswerMessageBox("Cancel", false, MessageBoxButtons.OKCancel));
        }

        [Fact]
        public void MessageBoxAnswersForAllWhenTheBoxIsChecked()
        {
            Assert.Equal(DialogResultType.YesToAll, AnswerMessageBox("Yes", true, MessageBoxButtons.YesNo));
            Assert.Equal(DialogResultType.NoToAll, AnswerMessageBox("No", true, MessageBoxButtons.YesNo));
            Assert.Equal(DialogResultType.OKAll, AnswerMessageBox("OK", true, MessageBoxButtons.OKCancel));
        }

        [Fact]
        public void FirstPanelAddedIsSelectedAndRemovingTheSelectedOneSelectsTheFirst()
        {
            TabbedPanelsHost host = new TabbedPanelsHost();
            HostedPanel photos = new HostedPanel(), editor = new HostedPanel(), upload = new HostedPanel();
            int changes = 0;
            host.SelectedPanelChanged += (sender, e) => changes++;

            host.HostedPanels.Add(photos);
            host.Controls.Add(editor);
            host.HostedPanels.Add(upload);
            Assert.Same(photos, host.SelectedPanel);
            Assert.Equal(3, host.HostedPanels.Count);

            host.SelectedIndex = 2;
            Assert.Same(upload, host.SelectedPanel);
            Assert.True(upload.Visible);
            Assert.False(photos.Visible);

            host.HostedPanels.Remove(upload);
            Assert.Same(photos, host.SelectedPanel);
            Assert.Equal(0, host.SelectedIndex);
            Assert.Equal(3, changes);
        }

        [Fact]
        public void ChangingEventCarriesTheNewPanelBeforeTheSelectionMoves()
        {
            PanelsHost host = new PanelsHost();
            HostedPanel first = new HostedPanel(), second = new HostedPanel();
            host.HostedPanels.Add(first);
            host.HostedPanels.Add(second);
            HostedPanel selectedDuringChanging = null, announced = null;
            host.SelectedPanelChanging += (sender, e) => { selectedDuringChanging = host.SelectedPanel; announced = e.SelectedPanel; };

            host.SelectedPanel = second;

            Assert.Same(first, selectedDuringChanging);
            Assert.Same(second, announced);
            Assert.Equal(1, host.SelectedIndex);
        }

        [Fact]
        public void HiddenTabsAreNotActive()
        {
            TabbedPanelsHost host = new TabbedPanelsHost();
            HostedPanel shown = new HostedPanel(), hidden = new HostedPanel();
            hidden.TabVisible = false;
            host.HostedPanels.Add(shown);
            host.HostedPanels.Add(hidden);

            Assert.Equal(new[] { shown }, host.m_ActiveHostedPanels);
        }

        [Fact]
        public void AnItemWhoseWindowWasMadeAgainCanBeRemovedFromItsMenuOrTaskGroup()
        {
            foreach (Control owner in new Control[] { new Dranefen.GUI.Menu(), new FloatingTaskPanelGroup() })
                using (owner)
                {
                    Control item = new Control();
                    owner.Controls.Add(item);
                    typeof(Control).GetMethod("RecreateHandle", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(item, null);

                    owner.Controls.Remove(item);

                    Assert.Empty(owner.Controls);
                }
        }

        [Fact]
        public void AControlsListHooksItsRowsOnceWhenTheyAreHookedAgain()
        {
            Dranefen.GUI.ControlsList list = new Dranefen.GUI.ControlsList { MouseWheelOn = true };
            Label row = new Label();
            list.Controls.Add(row);
            list.ResetControls();
            int wheeled = 0;
            list.MouseWheel += delegate { wheeled++; };

            typeof(Control).GetMethod("OnMouseWheel", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(row, new object[] { new MouseEventArgs(MouseButtons.None, 0, 0, 0, -120) });
            Assert.Equal(1, wheeled);
        }

        [Fact]
        public void TrackBarValueStaysInItsRange()
        {
            HorizontalTrackBar trackBar = new HorizontalTrackBar();
            trackBar.Size = new Size(200, 26);
            trackBar.Maximum = 5;
            trackBar.Value = 9;
            Assert.Equal(5, trackBar.Value);
            trackBar.Value = -3;
            Assert.Equal(0, trackBar.Value);
        }

        [Fact]
        public void OnlyOneRadioButtonOfAParentIsChecked()
        {
            Control parent = new Control();
            Dranefen.GUI.RadioButton pixels = new Dranefen.GUI.RadioButton(), percent = new Dranefen.GUI.RadioButton();
            parent.Controls.Add(pixels);
            parent.Controls.Add(percent);

            pixels.Checked = true;
            percent.Checked = true;

            Assert.False(pixels.Checked);
            Assert.True(percent.Checked);
        }

        [Fact]
        public void SkinDataOfAControlIsReadFromTheSkinResources()
        {
            Dranefen.GUI.Button button = new Dranefen.GUI.Button();
            button.SkinPath = "Skins/Buttons/Generic";
            button.UpdateSkin();

            Assert.Equal("Skin_Data_Button", button.CurrentStructure.SkinPath);
            Assert.NotNull(button.CurrentStructure.Normal.Center);
            Assert.Equal(new Size(75, 23), button.CurrentStructure.DefaultSize);
        }
    }
}
