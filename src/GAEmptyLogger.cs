/*
 * Implements IGALogger with empty methods, so every log call is discarded.
 */
using UnityEngine;

//Logger Vazio - Nao faz nada... 
public class GAEmptyLogger : IGALogger {

    public void log(string data)
    {
    }

    public void logStartRequest(string url)
    {
    }

    public void logSuccessfulRequest(string url)
    {
    }

    public void logFailedRequest(string url, string error)
    {
    }

}
