// The toolbar's client script: hover, clicks and the page's Click function, client-side toggles and groups,
// the state kept in <id>_hidden as the XML the server reads, and moving a Movable toolbar.
var igtbar_all = {};

function igtbar_init(tb) {
	igtbar_all[tb.id] = tb;
	ig_csom.addEvent(window, 'load', function () {
		if (tb.init)
			window[tb.init](tb);
	});
}

function igtbar_state(el) {
	return el.igsel == null ? el.getAttribute('igsel') == '1' : el.igsel;
}

function igtbar_set(tb, el, s) {
	el.igsel = s;
	el.className = s ? tb.sel : tb.def;
}

function igtbar_hover(el, on) {
	var tb = igtbar_all[el.id.split('_')[0]];
	el.className = on ? tb.hov : igtbar_state(el) ? tb.sel : tb.def;
}

function igtbar_click(el) {
	var p = el.id.split('_'), tb = igtbar_all[p[0]], grp = p[1] == 'g', e = { cancel: false };
	if (tb.click)
		window[tb.click](tb, el, e);
	if (e.cancel)
		return;
	var up = igtbar_state(el) && el.getAttribute('igtg') == '1';
	if (grp) {
		var cells = document.getElementById(tb.id).rows[0].cells;
		for (var i = 0; i < cells.length; i++) {
			var q = cells[i].id.split('_');
			if (q[1] == 'g' && q[2] == p[2])
				igtbar_set(tb, cells[i], cells[i] == el && !up);
		}
	}
	else if (el.getAttribute('igtg') == '1')
		igtbar_set(tb, el, !up);
	igtbar_save(tb);
	if (grp ? tb.pbG : tb.pbB)
		__doPostBack(tb.uid, el.id + (grp ? ':GROUP' : '') + (up ? ':UP' : ':DOWN'));
}

// Writes what changed since the page was rendered: toggles as <ItemN Selected>, a group as the button it selects
// (or deselects), and a new place as Position="XiY".
function igtbar_save(tb) {
	var cells = document.getElementById(tb.id).rows[0].cells, x = '', g = {};
	for (var i = 0; i < cells.length; i++) {
		var c = cells[i], p = c.id.split('_'), a = c.getAttribute('igsel') == '1', s = igtbar_state(c);
		if (p[1] == 'b' && s != a)
			x += '<Item' + p[2] + ' Selected="' + s + '"/>';
		if (p[1] == 'g') {
			var o = g[p[2]] = g[p[2]] || {};
			if (a)
				o.a = p[3];
			if (s)
				o.s = p[3];
		}
	}
	for (var k in g)
		if (g[k].a != g[k].s)
			x += '<Item' + k + '><Buttons><Button' + (g[k].s || g[k].a) + ' Selected="' + (g[k].s != null) + '"/></Buttons></Item' + k + '>';
	document.getElementById(tb.id + '_hidden').value =
		encodeURIComponent('<T' + (tb.pos ? ' Position="' + tb.pos + '"' : '') + '><Items>' + x + '</Items></T>');
}

function igtbar_drag(evt, id) {
	var tb = igtbar_all[id], t = document.getElementById(id), dx = evt.clientX - t.offsetLeft, dy = evt.clientY - t.offsetTop;
	ig_csom.capture(function (e) {
		t.style.position = 'absolute';
		t.style.left = e.clientX - dx + 'px';
		t.style.top = e.clientY - dy + 'px';
		tb.pos = (e.clientX - dx) + 'i' + (e.clientY - dy);
	}, function () {
		igtbar_save(tb);
	});
	return false;
}
