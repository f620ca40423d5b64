// Plain stand-in of the game's web server (see README): the update check.
using System.Collections.Generic;

static class Update
{
    // With `--update URL` an update is offered: a line of text, then the download address; otherwise one line.
    [Endpoint("update.php")]
    static string Answer(Dictionary<string, string> form)
    {
        return Program.options.ContainsKey("update") ? "Update available\n" + Program.options["update"][0] : "No update";
    }
}
