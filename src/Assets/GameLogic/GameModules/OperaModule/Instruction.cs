/*
 * Contract for script commands: bind to a host, parse tokens, execute, update.
 */
namespace Assets.GameLogic.GameModules.OperaModule
{
    public interface Instruction
    {
        ExeState execute();
        void initialize(OperaManager host);
        void parse(ref string[] order);
        void update();
    }
}
