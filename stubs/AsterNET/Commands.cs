// Stand-in for the AsterNET library's AGI commands, which no registry here serves: only the
// members that AsterNET.Extensions.FastAGI calls.
namespace AsterNET.FastAGI.Command
{
    public abstract class AGICommand
    {
        //Returns the line that goes to Asterisk.
        public abstract string BuildCommand();
    }

    public class ExecCommand : AGICommand
    {
        private readonly string application;
        private readonly string options;

        public ExecCommand(string application) : this(application, null)
        {
        }

        public ExecCommand(string application, string options)
        {
            this.application = application;
            this.options = options;
        }

        //EXEC <application> "<options>", with no options part when there are none.
        public override string BuildCommand()
        {
            if (options == null)
                return string.Format("EXEC {0}", application);
            return string.Format("EXEC {0} \"{1}\"", application, options);
        }
    }

    public class GetVariableCommand : AGICommand
    {
        private readonly string name;

        public GetVariableCommand(string name)
        {
            this.name = name;
        }

        public override string BuildCommand()
        {
            return string.Format("GET VARIABLE {0}", name);
        }
    }
}
