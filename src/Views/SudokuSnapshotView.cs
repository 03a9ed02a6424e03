using Sudoku16App.VO;
using System;
using System.Windows.Forms;
using static ShareCode;

namespace Sudoku16App.Views
{
    /// <summary>
    /// 스도쿠 스냅샷을 표현하는 UI 컨트롤
    /// </summary>
    public partial class SudokuSnapshotView : UserControl
    {
        /// <summary> 스냅샷 데이터 </summary>
        public SnapshotMetadataVO SnapshotData { get; private set; }

        /// <summary>
        /// 생성자
        /// </summary>
        public SudokuSnapshotView()
        {
            // The font and colour setup below needs the designer controls to exist, and runs after
            // InitializeControlDesign so its settings come last.
            InitializeComponent();
            Program.InitializeControlDesign(this, 12);
            SetControlsFont();
            SetControlsDesign();
        }

        /// <summary>
        /// 컨트롤의 폰트 설정
        /// </summary>
        private void SetControlsFont()
        {
            LblAlias.Font = Program.GetFont(12, System.Drawing.FontStyle.Bold);
        }

        /// <summary>
        /// 컨트롤의 디자인을 설정
        /// </summary>
        private void SetControlsDesign()
        {
            // 컨트롤 배경색 설정
            BtnLoad.BackColor = System.Drawing.Color.SkyBlue;
            BtnDelete.BackColor = System.Drawing.Color.Orange;
        }

        /// <summary>
        /// 스도쿠 스냅샷 데이터 설정
        /// </summary>
        /// <param name="snapshot">스냅샷 데이터</param>
        public void SetSudokuSnapshot(SnapshotMetadataVO snapshot)
        {
            // 스냅샷 데이터 저장
            SnapshotData = snapshot;

            // snapshot and its SnapshotMeta must not be null, or this line or the next throws.
            SudokuSnapshotInfoReadVO snapshotMeta = snapshot.SnapshotMeta;

            // 스도쿠 타입과 크기 단위 텍스트 얻기
            string sudokuType = sTypes.GetSudokuType(snapshotMeta.sudokuType).SudokuName;
            // An unusable size unit leaves only the type name followed by a trailing space.
            string snapshotSizeUnitText = GetSizeUnitText(snapshotMeta.sizeUnit) ?? "";

            // 포맷팅된 텍스트 설정
            LblAlias.Text = snapshotMeta.alias;
            LblSudokuType.Text = $"{sudokuType} {snapshotSizeUnitText}";
            // Unix milliseconds shown at a fixed UTC+9 offset regardless of the machine's time
            // zone.
            LblTimestamp.Text = DateTimeOffset.FromUnixTimeMilliseconds(snapshotMeta.timestamp).ToOffset(new TimeSpan(9, 0, 0)).ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// <summary>
        /// 스냅샷 크기 단위 텍스트 얻기
        /// </summary>
        /// <param name="sudokuSizeUnitData">스냅샷 크기 단위</param>
        /// <returns>스냅샷 크기 단위 텍스트</returns>
        private string GetSizeUnitText(string sudokuSizeUnitData)
        {
            // 스냅샷 크기 단위가 null이면 null 반환
            if (sudokuSizeUnitData == null)
            {
                // A missing size unit yields null, which the caller turns into no size text.
                return null;
            }

            // 스냅샷 크기 단위 분할
            string[] sudokuSizeUnitArr = sudokuSizeUnitData.Split(new char[] { '/' });

            // 스냅샷 크기 단위 분할 값이 2개 이상이 아니면 null 반환
            if (sudokuSizeUnitArr.Length < 2)
            {
                // A value without a slash, such as "3", has only one part.
                return null;
            }

            // 블록 크기 추출
            int blockHeight, blockWidth;
            // The first part is the width, the second the height: "3/2" gives "(3×2 블록)"; parts
            // after the second are ignored.
            if (!int.TryParse(sudokuSizeUnitArr[0], out blockWidth))
            {
                return null;
            }
            // A non-integer part, such as "3/a", drops the size text entirely.
            if (!int.TryParse(sudokuSizeUnitArr[1], out blockHeight))
            {
                return null;
            }

            // 포맷팅된 텍스트 반환
            return $"({blockWidth}×{blockHeight} 블록)";
        }

        /// <summary>
        /// 불러오기 클릭시 이벤트 핸들러
        /// </summary>
        /// <param name="sender">이벤트 수신자</param>
        /// <param name="e">이벤트 인수</param>
        private void BtnLoad_Click(object sender, EventArgs e)
        {
            // 로드하기 클릭 이벤트 콜백 호출
            LoadClick?.Invoke(this, null);
        }

        /// <summary>
        /// 삭제하기 클릭시 이벤트 핸들러
        /// </summary>
        /// <param name="sender">이벤트 수신자</param>
        /// <param name="e">이벤트 인수</param>
        private void BtnDelete_Click(object sender, EventArgs e)
        {
            // 삭제하기 클릭 이벤트 콜백 호출
            DeleteClick?.Invoke(this, null);
        }

        /// <summary>
        /// 불러오기 클릭 이벤트
        /// </summary>
        public event EventHandler LoadClick;

        /// <summary>
        /// 삭제하기 클릭 이벤트
        /// </summary>
        public event EventHandler DeleteClick;
    }
}
