/*
 * Holds the state of one contest the user takes part in: timing, rank, prize, identifiers, and the
 * list and info response objects it was built from.
 */
using Slots.Common.Lobby.Model.Contests.Response;

namespace BrivaRix.Common.Managers.Contests
{
    public class EnvolvedContest
    {
        public double TimeToFinish { set; get; }
        public long Duration { get; private set; }

        public int Rank { set; get; }
        public double Prize { set; get; }

        public int ContestId { get; set; }
        public int PrizesCount { get; set; }

        public ContestUserListDto ListInfo { set; get; }
        public ContestInfoResponseDto Info { get; set; }

        public int GameSubTypeId
        {
            // Reads the first entry of the list entity's subtype array, so ListInfo must be set
            // and that array must be non-empty.
            get { return ListInfo.contestListEntity.gameSubtypeId[0]; }
        }

        public EnvolvedContest(long duration)
        {
            this.Duration = duration;
        }
    }
}
