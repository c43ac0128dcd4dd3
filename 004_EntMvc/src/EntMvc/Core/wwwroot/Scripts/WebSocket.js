// The card request the home page and the payment collection send over the WebSocket their own script opens
// (callWebSocket): sent once the socket is open; on an error the socket is closed. No file of the product held it;
// written here in its plainest form from those calls.
function onOpen(request) { websocket.send(request); }
function onError(evt) { websocket.close(); }
