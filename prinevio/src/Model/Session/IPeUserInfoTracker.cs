/*
 * Tracker for points in the user lifecycle: typology and category retrieval, refresh, connection
 * start and success, all as void calls.
 */
using prinevio.Sources.Model.User.Enum;

namespace prinevio.Sources.Model.Session
{
	public interface IPeUserInfoTracker
	{
		void ValterenUserTypologyRetrieved(string userTypologyCode, string userTypologyLabel);

		void ValterenUserCategoryRetrieved(UserCategory userCategory);
		
		void PeUserRefreshed();

		void PeUserStartConnection();

        void PeUserStartRefresh();

		void ConnectionSucceded();
    }
}
