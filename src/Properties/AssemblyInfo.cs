// log4net reads its settings from log4net.config beside the program when the first logger is made.
[assembly: log4net.Config.XmlConfigurator(ConfigFile = "log4net.config", Watch = true)]
