using Briteto.ContentLibrary;

namespace Briteto
{
    public static class GameDamageManager
    {
        /// <summary>
        /// Hands the damage to the victim's DamageModule; a victim without one takes none.
        /// </summary>
        public static void DoDirectDamage(int damageDefinitionNameHash, BritetoActor actorAttacker, BritetoActor actorVictim, float damageAmount, DamageModule.UserDamageData userData)
        {
            DamageModule damageModule = actorVictim.GetComponent<DamageModule>();
            if (damageModule)
            {
                damageModule.TakeDamage(actorAttacker, damageAmount);
            }
        }
    }
}
