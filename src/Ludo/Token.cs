/*
 * Client-side model of a ludo token and its optional hint, read from SmartFoxServer SFSObject
 * data. It includes helpers for safe squares, board-wide position and value comparison.
 */
using System;
using Sfs2X.Entities.Data;

namespace Ludo
{
    /// <summary>
    /// Values read from a token's optional hintData object; ToString leaves out killPlayerId.
    /// </summary>
    public class HintData {
        public int position;
        public int prevPosition;
        public int killTokenId;
        public string killPlayerId;

        public override string ToString()
        {
            return $"[Position: {position}, PrevPosition: {prevPosition}, KillTokenId: {killTokenId}]";
        }
    }
    
    public class Token : ICloneable
    {
        public int id;
        public string playerId;
        public int position;
        public int prevPosition;
        public bool hint;
        public bool move;
        public int delayCount;
        public HintData hintData;
        
        public const int WonPosition = 57;
        
        public override string ToString()
        {
            return $"[id: {id}, position: {position}, prevPosition: {prevPosition}, move: {move}, hint: {hint}]";
        }

        public object Clone()
        {
            // Shallow copy: the clone shares the same HintData instance as the original.
            return MemberwiseClone();
        }

        public static Token FromSfsObject(ISFSObject sfsObject)
        {
            // playerId is not read here and stays null; hintData stays null unless the hintData
            // key is present.
            var token = new Token
            {
                id = sfsObject.GetInt("id"),
                position = sfsObject.GetInt("position"),
                prevPosition = sfsObject.GetInt("prevPosition"),
                hint = sfsObject.GetBool("hint"),
                move = sfsObject.GetBool("move"),
                delayCount = sfsObject.GetInt("delayCount")
            };

            if (sfsObject.ContainsKey("hintData"))
            {
                var hintSFSObject = sfsObject.GetSFSObject("hintData");
                var hintData = new HintData
                {
                    position = hintSFSObject.GetInt("position"),
                    prevPosition = hintSFSObject.GetInt("prevPosition"),
                    killTokenId = hintSFSObject.GetInt("killTokenId"),
                    killPlayerId = hintSFSObject.GetUtfString("killPlayerId")
                };
                token.hintData = hintData;
            }

            return token;
        }

        public bool IsSafePosition()
        {
            // Positions 1 and 9 within each 13-square quarter are safe, and so is anything above
            // 51. For example, 14 (14 % 13 = 1) and 22 (22 % 13 = 9) are safe, but 20 is not.
            return position % 13 == 1 || position % 13 == 9 || position > 51;
        }
        
        public bool IsSafePosition(int newPosition)
        {
            return newPosition % 13 == 1 || newPosition % 13 == 9 || newPosition > 51;
        }
        
        public int GetGlobalPosition(int playerSlot)
        {
            // Shifts the token's own-track position by 13 squares per player slot and wraps at 52.
            // For example, slot 2 with position 10 gives 36, and slot 1 with position 45 gives 58
            // % 52 = 6.
            return (position + (13 * playerSlot)) % 52;
        }
        
        public int GetGlobalPosition(int playerSlot, int newPosition)
        {
            return (newPosition + (13 * playerSlot)) % 52;
        }

        public bool EqualsValues(Token token)
        {
            // Compares only position, prevPosition, move and hint; id, playerId, delayCount and
            // hintData are ignored.
            return position == token.position && prevPosition == token.prevPosition && move == token.move &&
                   hint == token.hint;
        }
    }
}
