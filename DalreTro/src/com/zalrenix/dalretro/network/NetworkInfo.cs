  using System.Collections;
using System.Collections.Generic;

namespace com.zalrenix.dalretro.network
{
    /// <summary>
    /// master server 에 관련된 정보들
    /// </summary>
    public class NetworkInfo
    {

        private NetworkInfo() { }
        public static readonly NetworkInfo Instance = new NetworkInfo();

        /// <summary> Master Server 의 Address Struct </summary>
        public ServerAddress mCAddress = new ServerAddress(string.Empty, 0);
        /// <summary>  Current Master Server Address 리스트에서 다음 Address 를 반환합니다. 인덱스 범위를 벗어난다면 Index 를 0으로 변환합니다. </summary>
        public ServerAddress newMCAddress
        {
            get
            {
                // IndexOf compares ServerAddress by value, so a copy with the same fields still
                // counts as the current entry. An empty list throws on listMasterServer[0].
                int index = listMasterServer.IndexOf(mCAddress);
                // If the current address is not in the list, as with the initial empty host and
                // port 0, rotation starts from the first entry.
                if (index == -1) mCAddress = listMasterServer[0];
                else
                {
                    // Wraps to the start after the last entry. Example: with 3 servers and the
                    // current one at index 2, the next index is 0.
                    index = index + 1 >= listMasterServer.Count ? 0 : index + 1;
                    mCAddress = listMasterServer[index];
                }

                return mCAddress;
            }
        }

        /// <summary> Master Server 의 Address 의 리스트 </summary>
        public IList<ServerAddress> listMasterServer = new List<ServerAddress>();

        /// <summary> Game Server 의 Address Struct </summary>
        public ServerAddress gCAddress = new ServerAddress(string.Empty, 0);
    }

    /// <summary> 서버 주소에 대한 구조체 </summary>
    public struct ServerAddress
    {
        public ServerAddress(string host, int port)
        {
            this.host = host;
            this.port = port;
            // Leaves apiKey and roomId empty rather than null, so ToString and isUserInRoom see
            // empty values.
            this.apiKey = string.Empty;
            this.roomId = string.Empty;
        }

        public ServerAddress(string host, int port, string apiKey, string roomId)
        {
            this.host = host;
            this.port = port;
            this.apiKey = apiKey;
            this.roomId = roomId;
        }

        /// <summary>
        /// A room id of "-1" counts as not in a room, the same as a null or empty id.
        /// </summary>
        public bool isUserInRoom => !string.IsNullOrEmpty(roomId) && roomId != "" + -1;

        public int port;
        public string host;
        public string apiKey;
        public string roomId;

        /// <summary> Host, Port, Api Key, Room Id 를 문자열로 반환합니다. </summary>
        public override string ToString()
        {
            return "Host :" + host + " Port : " + port + " Api Key : " + apiKey + " Room Id : " + roomId;
        }
    }
}
