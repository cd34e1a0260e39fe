// Stand-in for the common client script ig_csom.js of the outside assemblies: only what ig_webtoolbar2_2.js uses.
var ig_csom = {
	addEvent: function (o, name, fn) {
		if (o.addEventListener)
			o.addEventListener(name, fn, false);
		else
			o.attachEvent('on' + name, fn);
	},
	removeEvent: function (o, name, fn) {
		if (o.removeEventListener)
			o.removeEventListener(name, fn, false);
		else
			o.detachEvent('on' + name, fn);
	},
	// Follows the mouse until the button is let go: move(e) on each move, then up(e).
	capture: function (move, up) {
		function end(e) {
			ig_csom.removeEvent(document, 'mousemove', move);
			ig_csom.removeEvent(document, 'mouseup', end);
			up(e);
		}
		ig_csom.addEvent(document, 'mousemove', move);
		ig_csom.addEvent(document, 'mouseup', end);
	}
};
