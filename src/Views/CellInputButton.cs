using System.Drawing;
using System.Windows.Forms;

namespace Sudoku16App.Views
{
    /// <summary>
    /// 스도쿠 숫자 입력 패드의 버튼을 표현하는 UI 컨트롤
    /// </summary>
    public partial class CellInputButton : UserControl
    {
        /// <summary>
        /// 입력 버튼 클릭 이벤트 (왼쪽 클릭은 숫자 입력, 오른쪽 클릭은 노트 입력)
        /// </summary>
        public event MouseEventHandler InputClick;

        /// <summary> 버튼이 입력하는 값의 인덱스 (-1은 입력 없음) </summary>
        private int _valueIndex = -1;

        /// <summary> 눌린 채로 있는 마우스 버튼 </summary>
        private MouseButtons pressedButton = MouseButtons.None;

        /// <summary> 글꼴 크기 </summary>
        private readonly float fontSize;

        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="fontSize">숫자 글꼴 크기</param>
        public CellInputButton(float fontSize)
        {
            this.fontSize = fontSize;
            InitializeComponent();
            Program.InitializeControlDesign(this, fontSize);
            SetControlsFont();
        }

        /// <summary>
        /// 컨트롤의 폰트 설정
        /// </summary>
        private void SetControlsFont()
        {
            LblValue.Font = Program.GetFont(fontSize, FontStyle.Bold);
        }

        /// <summary>
        /// Index of the digit this button enters: index i enters digit i + 1. -1 means the button
        /// enters nothing and shows no digit.
        /// </summary>
        public int ValueIndex
        {
            get
            {
                return _valueIndex;
            }
            set
            {
                _valueIndex = value;
                LblValue.Text = value < 0 ? "" : CellView.FormatValue(value);
            }
        }

        /// <summary>
        /// 마우스 버튼을 눌렀을 때 이벤트 핸들러
        /// </summary>
        private void LblValue_MouseDown(object sender, MouseEventArgs e)
        {
            pressedButton = e.Button;
        }

        /// <summary>
        /// A left or right button pressed and released over the button is a click; releasing it
        /// elsewhere cancels it, as with an ordinary button.
        /// </summary>
        private void LblValue_MouseUp(object sender, MouseEventArgs e)
        {
            MouseButtons pressed = pressedButton;
            pressedButton = MouseButtons.None;

            if (e.Button != pressed)
            {
                return;
            }
            if ((e.Button != MouseButtons.Left) && (e.Button != MouseButtons.Right))
            {
                return;
            }
            if (!LblValue.ClientRectangle.Contains(e.Location))
            {
                return;
            }
            // 입력 버튼 클릭 이벤트 콜백 호출
            InputClick?.Invoke(this, e);
        }
    }
}
