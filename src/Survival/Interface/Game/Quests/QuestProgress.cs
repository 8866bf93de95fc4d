/*
 * Serializable record of one quest's progress values and completed flag; ToString formats every
 * field into one line of text.
 */
namespace Survival.Interface.Game.Quests
{
    using System;

    [Serializable]
    public class QuestProgress
    {
        public bool completed;
        public int full;
        public int id;
        public int progress;

        public override string ToString()
        {
            return "id " + this.id + " progress " + this.progress + " full " + this.full + " completed " + this.completed;
        }
    }
}
