/*
 * Stores, lists, loads and deletes a user's saved puzzles under snapshots/{LocalId}/{snapshotId}
 * in the realtime database. SaveSnapshot turns the puzzle text into UTF-8 bytes, then compresses,
 * AES-encrypts and Base64-encodes them. LoadSnapshot undoes those steps in reverse order and
 * attaches a waiting penalty that grows with the time since the snapshot's timestamp. Every method
 * needs ShareCode.authUser to be set, and the two sides must keep the compression and encryption
 * order matched.
 */
using Firebase.Database;
using Firebase.Database.Query;
using Sudoku16App.VO;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using static Sudoku16App.DAO.GetUserDAO;

namespace Sudoku16App.DAO
{
    public class SnapshotDAO
    {
        public async Task<List<SnapshotMetadataVO>> ListSnapshot()
        {
            List<SnapshotMetadataVO> result = new List<SnapshotMetadataVO>();

            string userId = ShareCode.authUser.LocalId;

            // Reads all of the user's snapshots in one request; each child key becomes SnapshotID,
            // and the list is empty when none exist.
            var items = await ShareCode.dbClient.Child("snapshots").Child(userId)
                .OnceAsync<SudokuSnapshotInfoReadVO>();

            foreach (var item in items) {
                SnapshotMetadataVO snapshotMeta = new SnapshotMetadataVO()
                {
                    SnapshotID = item.Key,
                    SnapshotMeta = item.Object
                };
                result.Add(snapshotMeta);
            }
            return result;
        }

        // Load 1 Snapshot - Database
        public async Task<SudokuDataVO> LoadSnapshot(string snapshotKey)
        {
            string userId = ShareCode.authUser.LocalId;

            var snapshotMeta = await ShareCode.dbClient.Child("snapshots")
                .Child(userId).Child(snapshotKey)
                .OnceSingleAsync<SudokuSnapshotInfoReadVO>();

            // Get time created
            long created = snapshotMeta.timestamp;

            // Decompress and decrypt
            byte[] encrypted = Convert.FromBase64String(snapshotMeta.snapshotData);
            // Reverse of SaveSnapshot: Base64 decode, AES decrypt, decompress, then read the bytes
            // as UTF-8 text.
            SudokuDataVO sudokuData = new SudokuDataVO(
                Encoding.UTF8.GetString(ShareCode.DecompressData(
                    ShareCode.DecryptAES(encrypted)
                ))
            );

            long currentNetworkTime = ShareCode.GetNetworkTime();
            // The wait is measured against network time rather than the local clock.
            long waitDuration = currentNetworkTime - created;

            // The wait is floored at 1100 before the square root, so penalty = sqrt(wait / 1100) *
            // 1000 starts at 1000. For example, a wait of 110000 gives sqrt(100) * 1000 = 10000.
            // The cap of 600000 is reached once the root hits 600.
            long penalty = (long)(Math.Sqrt(Math.Max(waitDuration, 1100L) / 1100.0) * 1000.0);
            if (penalty < 0) penalty = 0;
            if (penalty > (10 * 60 * 1000)) penalty = 10 * 60 * 1000;

            sudokuData.SetWaitingPenalty(penalty);

            return sudokuData;
        }
        public async Task<bool> SaveSnapshot(string snapshotID, string alias, int sudokuType, int sizeUnitRow, int sizeUnitColumn, string xmlData)
        {
            try
            {
                // Compress
                byte[] compressed = ShareCode.CompressData(Encoding.UTF8.GetBytes(xmlData));

                // sizeUnit packs row and column as text; for example, 4 and 4 give "4/4".
                SudokuSnapshotInfoWriteVO snapshotMeta = new SudokuSnapshotInfoWriteVO()
                {
                    alias = alias,
                    sudokuType = sudokuType,
                    sizeUnit = string.Format("{0}/{1}", sizeUnitRow, sizeUnitColumn),
                    snapshotData = Convert.ToBase64String(ShareCode.EncryptAES(compressed))
                };

                // If add new
                if (snapshotID == null)
                {
                    // A null ID means a new snapshot and gets a fresh key from
                    // FirebaseKeyGenerator; a given ID makes PutAsync overwrite that entry.
                    snapshotID = FirebaseKeyGenerator.Next();
                }

                string userId = ShareCode.authUser.LocalId;

                await ShareCode.dbClient.Child("snapshots")
                    .Child(userId).Child(snapshotID)
                    .PutAsync(snapshotMeta);
                return true;
            }
            catch (Exception)
            {
                // Any failure in encoding or writing is reported only as false, and the exception
                // itself is dropped.
                return false;
            }
        }

        public async Task DeleteSnapshot(string snapshotID)
        {
            // Unlike SaveSnapshot, errors here are not caught; they reach the caller through the
            // task.
            string userId = ShareCode.authUser.LocalId;
            await ShareCode.dbClient.Child("snapshots")
                .Child(userId).Child(snapshotID)
                .DeleteAsync();
        }
    }
}
